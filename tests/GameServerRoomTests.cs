/*
 * Drives GameCore's room calls against the local game server with no views, and checks a text log
 * of table events. SitDownAndBuyIn attaches one logging handler per event, and it must run first,
 * because log, ask and asks are filled only by its handlers. The action-request handler writes no
 * log entry: it keeps the latest request in ask and counts requests in asks, which Answer uses to
 * wait for the player's next turn. Each test then compares the newest log entries with values
 * traced from the blinds, the bets and the stacked deck.
 */
using System.Collections.Generic;
using Solvirex.Dalrarix.Networking;
using Xunit;

namespace Tests
{
    public class GameServerRoomTests : OnlineTest
    {
        const uint Tid = 1;
        /// <summary>
        /// uid of the server's bot, which is also the sender of the friend request checked after
        /// the buy-in.
        /// </summary>
        const uint Bot = 10001;
        /// <summary>
        /// Entries are short space-separated strings such as "call 1 10 990" (seat, bet, chips), so
        /// assertions can match them whole or compare the last few in order.
        /// </summary>
        readonly List<string> log = new List<string>();
        /// <summary>
        /// Count of action requests seen so far; together with ask it lets Answer tell a new
        /// request from the one already handled.
        /// </summary>
        int asks;
        Proto.SeatActionReqInfo ask;

        /// <summary>
        /// Logs in, plays now, syncs as a visitor, sits down in seat 1 and buys in for 1000; the bot
        /// sits in seat 5. Every table event is written to the log.
        /// </summary>
        void SitDownAndBuyIn()
        {
            // Written as "init", then the human seat id, then seatId:chips for each listed seat;
            // "init 1 5:2000" below means human seat 1, with only the bot's seat 5 listed at 2000.
            core.RoomOnInitTable += i => log.Add("init " + i.HumanSeatId + " " + string.Join(",", System.Array.ConvertAll(i.Seats, s => s.Id + ":" + s.Chips)));
            core.RoomOnVisitorMode += v => log.Add("visitor " + v.isVisitor + " " + v.idleSeats.Length);
            core.RoomOnSitDown += (tid, sid) => log.Add("sit " + sid);
            core.RoomOnTableBuyIn += b => log.Add("buyin " + b.min + " " + b.max + " " + b.balance);
            core.ProfileOnFriendRequest += f => log.Add("friend request " + f.uid);
            core.RoomOnSeatInfo += s => log.Add("seat " + s.Id + " " + s.Chips + " " + s.Country);
            core.RoomOnTableHandStart += h => log.Add("start " + h.dealer_seat_id + " " + h.sb_seat_id + " " + h.bb_seat_id + " " + h.sb_seat_chips + " " + h.bb_seat_chips);
            core.RoomOnSeatPreflopWithCards += (tid, c1, c2) => log.Add("cards " + c1 + " " + c2);
            core.RoomOnSeatPreflopWithoutCards += (tid, sid) => log.Add("no cards " + sid);
            core.RoomOnTableSeatActionReq += a => { ask = a; asks++; };
            core.RoomOnSeatCheck += (tid, sid) => log.Add("check " + sid);
            core.RoomOnSeatFold += (tid, sid) => log.Add("fold " + sid);
            core.RoomOnSeatCall += b => log.Add("call " + b.sid + " " + b.bet + " " + b.chips);
            core.RoomOnSeatBet += b => log.Add("bet " + b.sid + " " + b.bet + " " + b.chips);
            core.RoomOnSeatRaise += b => log.Add("raise " + b.sid + " " + b.bet + " " + b.chips);
            core.RoomOnSeatAllIn += b => log.Add("allin " + b.sid + " " + b.bet + " " + b.chips);
            core.RoomOnDeckFlopWithCards += f => log.Add("flop " + f.mainpot);
            core.RoomOnDeckTurnWithCard += t => log.Add("turn " + t.mainpot);
            core.RoomOnDeckRiverWithCard += r => log.Add("river " + r.mainpot);
            core.RoomOnSeatShowHand += (tid, sid, c1, c2) => log.Add("show " + sid + " " + c1 + " " + c2);
            core.RoomOnWinner += w => log.Add("win " + w.seat + " " + w.chips + " " + w.total + " " + w.handtype);
            core.RoomOnTableHandEnd += tid => log.Add("end");
            core.RoomOnSeatLeave += (tid, sid) => log.Add("leave " + sid);
            core.RoomOnNotificationNoChips += tid => log.Add("no chips");
            bool joined = false;
            core.MainMenuOnPlayNowSucceed += () => joined = true;
            Login();
            core.MainMenuPlayNow();
            Until(() => joined, "MainMenuOnPlayNowSucceed");
            core.RoomSyncTable(Tid);
            // With the bot in one of the nine seats, a visitor is offered eight idle seats.
            Until(() => log.Contains("visitor True 8"), "visitor mode");
            Assert.Contains("init 1 5:2000", log);
            core.RoomSitDown(Tid, 1);
            // The offer reads min 100, max 2000 and the guest's balance of 11000. Waiting for it
            // also shows that the sit request was accepted.
            Until(() => log.Contains("buyin 100 2000 11000"), "the buy-in offer");
            Assert.Contains("sit 1", log);
            core.RoomBuyIn(Tid, 1000);
            // The first action request comes only after the blinds are posted and the cards dealt,
            // so the whole deal is in the log by then.
            Until(() => asks == 1, "the first action request");
            Assert.Contains("friend request 10001", log);
            // The seat event carries the full 1000 bought in, not the 995 left once the small
            // blind is posted.
            Assert.Contains("seat 1 1000 USA", log);
        }

        /// <summary>
        /// Sends one action and blocks until a newer action request arrives. By then the bot's
        /// reply and any new street are logged, and ask holds the request for the next decision.
        /// The count is read before the action so a quick reply from the bot is not missed.
        /// </summary>
        void Answer(System.Action action)
        {
            int before = asks;
            action();
            Until(() => asks > before, "the next action request");
        }

        [Fact]
        public void AHandWalksInOrderAndEachActionIsAnsweredWithItsSeatAck()
        {
            SitDownAndBuyIn();
            // Seat 1 deals and posts the small blind (1000 - 5 = 995); seat 5 posts the big blind
            // (2000 - 10 = 1990).
            Assert.Contains("start 1 1 5 995 1990", log);
            Assert.Contains("no cards 5", log);
            Assert.True(ask.canCall && ask.canRaise && !ask.canCheck);
            // min is what seat 1 still owes to call: the big blind of 10 less its posted 5.
            Assert.Equal(5ul, ask.min);

            Answer(() => core.RoomCall(Tid));
            // Calling completes seat 1 to 10 (1000 - 10 = 990). The bot checks its option, the
            // flop pot is 10 + 10 = 20, and the bot checks first on the flop.
            Assert.Equal(new[] { "call 1 10 990", "check 5", "flop 20", "check 5" }, log.GetRange(log.Count - 4, 4));
            Assert.True(ask.canCheck && ask.canBet);
            Answer(() => core.RoomBet(Tid, 50));
            // Betting 50 leaves 990 - 50 = 940. The bot calls down to 1940, the turn pot is 20 +
            // 100 = 120, and the bot checks.
            Assert.Equal(new[] { "bet 1 50 940", "call 5 50 1940", "turn 120", "check 5" }, log.GetRange(log.Count - 4, 4));
            Answer(() => core.RoomCheck(Tid));
            // Both players check the turn, so the river pot stays at 120 and the bot checks again.
            Assert.Equal(new[] { "check 1", "river 120", "check 5" }, log.GetRange(log.Count - 3, 3));

            // the next hand deals aces to seat 1, 2 and 7 to seat 5, then K 9 4 3 J on the board
            server.StackDeck(Proto.SPADE_ACE, Proto.HEART_ACE, Proto.CLUB_2, Proto.DIAMOND_7,
                Proto.CLUB_KING, Proto.DIAMOND_9, Proto.HEART_4, Proto.SPADE_3, Proto.HEART_JACK);
            // Folding on the river hands the 120 pot to the bot: 1940 + 120 = 2060.
            Answer(() => core.RoomFold(Tid));
            Assert.Contains("fold 1", log);
            Assert.Contains("win 5 120 2060 Invalid", log);
            // The next hand starts straight after "end". Dealer and small blind pass to seat 5
            // (2060 - 5 = 2055), and seat 1 posts the big blind (940 - 10 = 930).
            Assert.Equal(log.IndexOf("end") + 1, log.IndexOf("start 5 5 1 2055 930"));
            Assert.Contains("cards 40 27", log);
            // The bot completes its small blind to 10: 2060 - 10 = 2050.
            Assert.Contains("call 5 10 2050", log);

            Answer(() => core.RoomBet(Tid, 20));
            // A bet of 20 on top of the big blind is logged as a raise to 30, leaving 940 - 30 =
            // 910. The bot then calls to 30: 2060 - 30 = 2030.
            Assert.Contains("raise 1 30 910", log);
            Assert.Contains("call 5 30 2030", log);
            // There is no Answer here: after the all-in the test waits for the winner entry
            // instead of another action request.
            core.RoomAllIn(Tid);
            // The pot is 30 + 30 + 910 + 910 = 1880, and all of it goes to seat 1, which had 0
            // chips left.
            Until(() => log.Contains("win 1 1880 1880 Pair"), "the winner");
            Assert.Contains("allin 1 910 0", log);
            Assert.Contains("show 5 2 20", log);
            // Exactly two hands ended: the one lost by the river fold and the all-in hand.
            Assert.Equal(2, log.FindAll(e => e == "end").Count);
        }
    
        [Fact]
        public void ChatGiftsChipsLikesAndFriendsAtTheTable()
        {
            SitDownAndBuyIn();
            string chat = null, chips = null;
            // Both start as default struct values, so the waits below poll a field that only a
            // received copy makes non-null.
            Proto.GiftList drinks = default(Proto.GiftList);
            Proto.SendGiftInfo gift = default(Proto.SendGiftInfo);
            uint liked = 0;
            uint[] friends = null;
            core.RoomOnSeatTextChat += (tid, channel, sid, text) => chat = sid + " " + text;
            core.RoomOnGiftStoreDrinkList += l => drinks = l;
            core.RoomOnSeatSendGift += g => gift = g;
            core.RoomOnSeatSendChips += (tid, from, to, n) => chips = from + ">" + to + " " + n;
            core.RoomOnProfileLike += (tid, uid) => liked = uid;
            core.MainMenuOnOnlineFriends += l => friends = l;

            core.RoomTextChat(Tid, "hello");
            Until(() => chat == "1 hello", "the chat");
            core.RoomGiftDrinkListReq(Tid);
            Until(() => drinks.list != null, "the drink list");
            core.RoomBuyGiftForSeat(Tid, 0, 1, 2);
            Until(() => gift.ToSeats != null, "the gift");
            // The gift reached both occupied seats, 1 and 5.
            Assert.Equal(new[] { 1, 5 }, gift.ToSeats);
            // Seat 1 had 1000 - 5 = 995 after its small blind and pays drinks.list[1]'s price once
            // for each of the two receiving seats.
            Assert.Equal(995 - 2 * drinks.list[1].price, gift.FromSeatBalance);
            core.RoomSendChips(Tid, 5, 100);
            Until(() => chips == "1>5 100", "the chips");
            core.RoomProfileLike(Tid, Bot);
            Until(() => liked == Bot, "the like");
            core.ProfileFriendRequestAccept(Bot);
            core.MainMenuHoldemOnlineFriendsReq();
            Until(() => friends != null, "online friends");
            // Once the bot's friend request is accepted, the bot is the only online friend.
            Assert.Equal(new[] { Bot }, friends);

            // left with fewer chips than the big blind, the player sits out the next hand
            core.RoomSendChips(Tid, 5, (uint)gift.FromSeatBalance - 100 - 5);
            // The earlier send left FromSeatBalance - 100, so the send above leaves exactly 5
            // chips, half the big blind of 10. The fold ends the current hand, after which the
            // notice arrives.
            core.RoomFold(Tid);
            Until(() => log.Contains("no chips"), "no chips");
            core.RoomStandUp(Tid);
            Until(() => log.Contains("leave 1"), "the seat left");
            // Standing up goes back to visitor mode with eight idle seats, so the entry first
            // logged during the sync now appears twice.
            Until(() => log.FindAll(e => e == "visitor True 8").Count == 2, "visitor mode again");
        }
    }
}
