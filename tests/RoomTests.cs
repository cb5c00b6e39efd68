/*
 * Plays the Room scene's RoomView against the local game server and checks what its views show.
 * EnterRoom must come first: it logs in, plays now, wraps NetCore's send hook to record message
 * ids in sent, builds the canvas and waits for visitor mode. SitDown then seats the player with
 * 480 chips and waits for the first turn. Find, Text and Click resolve paths under the room, while
 * Shown and CardId turn a seat or a card into values that can be compared. Chip numbers in the
 * tests are traced from that buy-in, the 5 and 10 blinds and the bot's 2000.
 */
using System.Collections.Generic;
using NetProto;
using NetProto.Api;
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The room as the "Room" scene makes it, GameCore online against the game server stand-in: a
    /// guest plays now, the bot "Robot" sits in seat 5 with 2000 chips.
    /// </summary>
    public class RoomTests : OnlineTest
    {
        /// <summary>
        /// Seat paths end in "/" so that child names can be appended directly.
        /// </summary>
        const string Seat1 = "Table/Seats_9/Seat1/";
        const string Seat5 = "Table/Seats_9/Seat5/";
        const uint Bot = 10001;
        RoomView room;
        /// <summary>
        /// Ids of every message the client sends after EnterRoom, so a test can check that a
        /// request went out, or that it did not.
        /// </summary>
        readonly List<ENetMsgId> sent = new List<ENetMsgId>();

        /// <summary>
        /// Plays now, then builds the scene: the root "Canvas" with its two audio sources, the sound
        /// controller and the room, and the nine seats that the scene holds from the start, set apart
        /// so that chips and gifts have a way to fly.
        /// </summary>
        void EnterRoom()
        {
            bool joined = false;
            core.MainMenuOnPlayNowSucceed += () => joined = true;
            Login();
            core.MainMenuPlayNow();
            Until(() => joined, "play now");
            System.Action<ENetMsgId, byte[]> hook = NetCore.Instance._beforeSendHook;
            // The previous hook is captured and still called after each id is recorded.
            NetCore.Instance._beforeSendHook = (id, body) => { sent.Add(id); hook(id, body); };
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<AudioSource>();
            canvas.AddComponent<AudioSource>();
            canvas.AddComponent<RoomSoundController>();
            room = canvas.AddComponent<RoomView>();
            // Seat i is placed at x = 100 × i (seat 1 at 100, seat 5 at 500), so flights between
            // seats have a distance to cover.
            for (int i = 1; i <= 9; i++) Find("Table/Seats_9/Seat" + i).GetComponent<SeatView>().transform.localPosition = new Vector3(100 * i, 0);
            // Visitor mode on table 1 shows that the table sync has finished.
            Until(() => room.TableById(1).VisitorMode, "the table in visitor mode");
        }

        /// <summary>
        /// Sits down in seat 1, buys in for 480 (the minimum 100 and two steps of 190) and waits
        /// for the first turn.
        /// </summary>
        void SitDown()
        {
            Click(Seat1 + "Idle Layer/Sit Button");
            Until(() => Find("Table/BuyIn Dialog").activeSelf, "the buy-in dialog");
            Click("Table/BuyIn Dialog/More Button");
            Click("Table/BuyIn Dialog/More Button");
            Click("Table/BuyIn Dialog/BuyIn Button");
            MyTurn();
        }

        void MyTurn()
        {
            // The main action buttons are waited on as the sign that the player must act.
            Until(() => Find("Table/Action Bar/Main Buttons").activeInHierarchy, "the player's turn");
        }

        GameObject Find(string path)
        {
            return room.transform.Find(path).gameObject;
        }

        string Text(string path)
        {
            return Find(path).GetComponent<Text>().text;
        }

        void Click(string path)
        {
            Find(path).GetComponent<Button>().onClick.Invoke();
        }

        void OpenSeatInfo(string seat)
        {
            // The avatar opens the seat info through an EventTrigger pointer click, not through a
            // Button.
            Find(seat + "Playing Layer/Avatar Image").GetComponent<EventTrigger>().Send(EventTriggerType.PointerClick);
        }

        /// <summary>
        /// A seat as shown: its action label, its bet (0 when no bet is shown) and its chips.
        /// </summary>
        string Shown(string seat)
        {
            // A hidden bet panel reads as "0", so "Check 0 1943" means no bet stands in front of
            // the seat.
            string bet = Find(seat + "Playing Layer/Bet Panel").activeSelf ? Text(seat + "Playing Layer/Bet Panel/Text") : "0";
            return Text(seat + "Playing Layer/Action Panel/Text") + " " + bet + " " + Text(seat + "Playing Layer/Chips Text");
        }

        int CardId(string path)
        {
            // A hidden card gives 0, as the fourth board card does on the flop.
            return Find(path).activeSelf ? Find(path).GetComponent<CardView>().Id : 0;
        }

        [Fact]
        public void SyncShowsTheTableToAVisitor()
        {
            EnterRoom();
            Assert.False(Find("Table/FindingYouASeat Dialog").activeSelf);
            Assert.True(Find("Table/Menu Button").activeSelf);
            Assert.Equal("Robot", Text(Seat5 + "Playing Layer/Name Text"));
            Assert.Equal("2000", Text(Seat5 + "Playing Layer/Chips Text"));
            Assert.False(Find(Seat5 + "Idle Layer").activeSelf);
            Assert.False(Find("Table/Chat Button").activeSelf);
            Until(() => Find(Seat5 + "Playing Layer/Avatar Image/Country").activeSelf, "the bot's flag");
            // The bot's flag is the CAN entry of the room's country sprites.
            Assert.Same(room.countries[(int)CountryCodeAlpha3.CAN], Find(Seat5 + "Playing Layer/Avatar Image/Country").GetComponent<Image>().sprite);
        }

        [Fact]
        public void SittingDownAndBuyingInSeatsThePlayerWithTheChosenChips()
        {
            EnterRoom();
            Click(Seat1 + "Idle Layer/Sit Button");
            Until(() => Find("Table/BuyIn Dialog").activeSelf, "the buy-in dialog");
            Assert.Equal("100", Text("Table/BuyIn Dialog/Min Text"));
            Assert.Equal("2,000", Text("Table/BuyIn Dialog/Max Text"));
            Assert.Equal("11,000", Text("Table/BuyIn Dialog/Balance Text"));
            Click("Table/BuyIn Dialog/Less Button");
            // Less at the minimum stays at 100.
            Assert.Equal("100", Text("Table/BuyIn Dialog/Value Text"));
            for (int i = 0; i < 12; i++) Click("Table/BuyIn Dialog/More Button");
            // Twelve More clicks stop at the 2,000 maximum, which is already reached after ten:
            // 100 + 10 × 190 = 2,000.
            Assert.Equal("2,000", Text("Table/BuyIn Dialog/Value Text"));
            Click("Table/BuyIn Dialog/Less Button");
            // One Less from the maximum gives 1,810.
            Click("Table/BuyIn Dialog/BuyIn Button");
            MyTurn();
            Assert.Equal("Guest" + Settings.Uid, Text(Seat1 + "Playing Layer/Name Text"));
            // Seat 1 is the small blind: 1810 less 5.
            Assert.Equal("S Blind 5 1805", Shown(Seat1));
            Assert.Equal("B Blind 10 1990", Shown(Seat5));
            Assert.True(Find("Table/Chat Button").activeSelf);
            Assert.False(Find(Seat1 + "Idle Layer").activeSelf);
        }

        /// <summary>
        /// The deck is stacked: the player holds two aces against the bot's 2 and 7, the board is
        /// A♥ K♠ 9♥, 4♣, J♦. Each action is read off its seat as soon as the room has handled it,
        /// since the bot answers at once and a hand that ends clears the seats.
        /// </summary>
        [Fact]
        public void AWholeHandShowsEachActionTheStreetsAndTheWinner()
        {
            server.StackDeck(1, 14, 2, 20, 27, 52, 35, 4, 24);
            EnterRoom();
            List<string> shown = new List<string>();
            // Records the seat id with that seat's label, bet and chips. Only seats 1 and 5 are
            // read.
            System.Action<int> read = sid => shown.Add(sid + " " + Shown(sid == 1 ? Seat1 : Seat5));
            core.RoomOnSeatCheck += (tid, sid) => read(sid);
            core.RoomOnSeatCall += b => read(b.sid);
            core.RoomOnSeatBet += b => read(b.sid);
            core.RoomOnSeatRaise += b => read(b.sid);
            core.RoomOnSeatAllIn += b => read(b.sid);
            core.RoomOnSeatFold += (tid, sid) => read(sid);
            core.RoomOnWinner += w =>
            {
                read(w.seat);
                // When seat 1 wins, it also records the tip text, the bot's first shown card id
                // and whether the win animation plays, and then the red channel of board cards 1
                // and 3.
                if (w.seat != 1) return;
                shown.Add(Text("Table/Tip Panel/Message Text") + " " + CardId(Seat5 + "Playing Layer/Card 1") + " " + Find(Seat1 + "Win Animation").activeSelf);
                shown.Add(Find("Table/Deck/Card 1").GetComponent<Image>().color.r + " " + Find("Table/Deck/Card 3").GetComponent<Image>().color.r);
            };
            SitDown();
            // Seat 1 posted 5 and owes 5 more.
            Assert.Equal("5 to CALL", Text("Table/Tip Panel/Message Text"));
            Click("Table/Action Bar/Main Buttons/More Button");
            // One More and then Raise raises to 57, leaving 480 - 57 = 423, the first row below.
            Click("Table/Action Bar/Main Buttons/Raise Button");
            MyTurn();
            // After the flop, three board cards show and the fourth slot is hidden.
            Assert.Equal(new[] { 27, 52, 35, 0 }, new[] { CardId("Table/Deck/Card 1"), CardId("Table/Deck/Card 2"), CardId("Table/Deck/Card 3"), CardId("Table/Deck/Card 4") });
            // The pot is 57 + 57 = 114.
            Assert.Equal("114", Text("Table/MainPot/Value Text"));
            Click("Table/Action Bar/Main Buttons/Check Button");
            MyTurn();
            Assert.Equal(4, CardId("Table/Deck/Card 4"));
            Click("Table/Action Bar/Main Buttons/Bet Button");
            MyTurn();
            Assert.Equal(24, CardId("Table/Deck/Card 5"));
            Click("Table/Action Bar/Main Buttons/AllIn Button");
            MyTurn();
            Click("Table/Action Bar/Main Buttons/Fold Button");
            // Sixteen entries: thirteen from the first hand and three from the second.
            Until(() => shown.Count == 16, "the second hand's winner");
            // In the winner row, 114 + 20 + 826 = 960 all goes to seat 1. In the second hand the
            // bot completes its small blind (1520 - 10 = 1510), seat 1 folds its big blind (960 -
            // 10 = 950), and the bot takes the 20 (1510 + 20 = 1530).
            Assert.Equal(new[]
            {
                "1 Raise 57 423", "5 Call 57 1943",
                "5 Check 0 1943", "1 Check 0 423",
                "5 Check 0 1943", "1 Bet 10 413", "5 Call 10 1933",
                "5 Check 0 1933", "1 All-In 413 0", "5 Call 413 1520",
                "1 + 960 0 960", "Three Of A Kind 2 True", "1 0.5",
                "5 Call 10 1510", "1 Fold 10 950", "5 + 20 0 1530",
            }, shown);
        }

        [Fact]
        public void HandHistoryListsTheWinnerOfAHand()
        {
            EnterRoom();
            SitDown();
            Click("Table/Action Bar/Main Buttons/Fold Button");
            MyTurn();
            Click("Table/Menu Button");
            Click("Table/Menu/Hand History Button");
            Assert.True(Find("Table/HandHistory Dialog").activeSelf);
            Assert.Equal("Robot", Text("Table/HandHistory Dialog/Items/Child 0/Name Text"));
            // The bot wins the blinds: seat 1's 5 and its own 10, 15 in all.
            Assert.Equal("15", Text("Table/HandHistory Dialog/Items/Child 0/Chips Text"));
        }

        [Fact]
        public void ChatLineShowsOnThePlayersSeat()
        {
            EnterRoom();
            SitDown();
            Click("Table/Chat Button");
            Find("Table/Chat Dialog/Input").GetComponent<InputField>().text = "nice hand";
            Click("Table/Chat Dialog/Send Button");
            Assert.False(Find("Table/Chat Dialog").activeSelf);
            Assert.True(Find(Seat1 + "Chat Bubble").activeSelf);
            Assert.Equal("nice hand", Text(Seat1 + "Chat Bubble/Message Text"));
            // The request id was recorded through the wrapped send hook.
            Assert.Contains(ENetMsgId.holdem_text_chat_req, sent);
            Run(3.1f);
            // The bubble hides again within 3.1 seconds.
            Assert.False(Find(Seat1 + "Chat Bubble").activeSelf);
        }

        [Fact]
        public void EmojiShowsOnThePlayersSeat()
        {
            EnterRoom();
            SitDown();
            Click("Table/Emoji Button");
            Assert.True(Find("Table/Emoji Dialog").activeSelf);
            Click("Table/Emoji Dialog/Grid/Emoji 3");
            Assert.False(Find("Table/Emoji Dialog").activeSelf);
            Assert.True(Find(Seat1 + "Chat Bubble/Emoji Image").activeSelf);
            // Emoji 3 is the third grid item and maps to index 2 of the default emojis.
            Assert.Same(room.defaultEmojis[2], Find(Seat1 + "Chat Bubble/Emoji Image").GetComponent<Image>().sprite);
            Assert.Contains(ENetMsgId.table_show_emoji_req, sent);
        }

        /// <summary>
        /// Each gift flies as a copy of the table's gift image and stays on the seat it reaches.
        /// </summary>
        [Fact]
        public void GiftsGoToASeatOrToTheWholeTable()
        {
            EnterRoom();
            SitDown();
            TableView table = room.TableById(1);
            Click(Seat5 + "Playing Layer/Gift Button");
            // Waiting for twelve emoji items shows that the gift lists have loaded.
            Until(() => room.transform.Find("Table/GiftStore Dialog/Emoji List").childCount == 12, "the gift lists");
            Assert.Equal("1,000", Text("Table/GiftStore Dialog/Food List/Child 5/Price Text"));
            Assert.True(Find("Table/GiftStore Dialog/Drink List/Child 5").activeSelf);
            Click("Table/GiftStore Dialog/Food List/Child 1");
            Click("Table/GiftStore Dialog/BuyForSeat Button");
            Assert.False(Find("Table/GiftStore Dialog").activeSelf);
            // 480 - 5 for the small blind = 475, so reaching 425 means the food gift cost 50.
            Until(() => Text(Seat1 + "Playing Layer/Chips Text") == "425", "the seat gift's price");
            // Two seconds let the flying gift land before the images are counted.
            Run(2);
            Assert.Equal(2, Gifts(table.foods[1]));

            Click(Seat5 + "Playing Layer/Gift Button");
            Click("Table/GiftStore Dialog/Drink List/Child 2");
            Click("Table/GiftStore Dialog/BuyForTable Button");
            // The table gift is paid once for each of the two seats: 425 - 2 × 50 = 325.
            Until(() => Text(Seat1 + "Playing Layer/Chips Text") == "325", "the table gift's price, once per seat");
            Run(2);
            Assert.Equal(3, Gifts(table.drinks[2]));
        }

        /// <summary>
        /// Counts active direct children of Table named "Gift Image" that show the given sprite, so
        /// hidden images and gifts of other kinds are not counted.
        /// </summary>
        int Gifts(Sprite sprite)
        {
            int n = 0;
            Transform table = room.transform.Find("Table");
            for (int i = 0; i < table.childCount; i++)
            {
                GameObject go = table.GetChild(i).gameObject;
                if (go.name == "Gift Image" && go.activeSelf && go.GetComponent<Image>().sprite == sprite) n++;
            }
            return n;
        }

        [Fact]
        public void SendingChipsMovesThemToTheSeatAndZeroIsRefused()
        {
            EnterRoom();
            SitDown();
            OpenSeatInfo(Seat5);
            Click("Table/SeatInfo Dialog/grid/SendChips Button");
            Assert.True(Find("Table/SendChips Dialog").activeSelf);
            Click("Table/SendChips Dialog/Send Button");
            // With no amount chosen, Send only closes the dialog and no chips request is made.
            Assert.False(Find("Table/SendChips Dialog").activeSelf);
            Assert.DoesNotContain(ENetMsgId.holdem_chips_send_req, sent);

            OpenSeatInfo(Seat5);
            Click("Table/SeatInfo Dialog/grid/SendChips Button");
            Click("Table/SendChips Dialog/100 Chips Button");
            Click("Table/SendChips Dialog/Send Button");
            // The sender drops from 475 to 375 straight away.
            Until(() => Text(Seat1 + "Playing Layer/Chips Text") == "375", "the sender's chips");
            // The receiver still shows 2000 less its big blind until the chips land.
            Assert.Equal("1990", Text(Seat5 + "Playing Layer/Chips Text"));
            Run(2);
            // After the flight, 1990 + 100 = 2090.
            Assert.Equal("2090", Text(Seat5 + "Playing Layer/Chips Text"));
        }

        [Fact]
        public void PlayerInfoDialogLikesAddsAFriendReportsAndBlocks()
        {
            uint blocked = 0;
            EnterRoom();
            core.ProfileOnBlockSucceed += uid => blocked = uid;
            SitDown();
            OpenSeatInfo(Seat5);
            Assert.True(Find("Table/SeatInfo Dialog").activeSelf);
            Assert.Equal("Robot", Text("Table/SeatInfo Dialog/head/Name Text"));
            // The bot starts with no likes.
            Until(() => Text("Table/SeatInfo Dialog/like/Like Text") == "0", "the bot's likes");
            Click("Table/SeatInfo Dialog/like/Like Button");
            Until(() => Text("Table/SeatInfo Dialog/like/Like Text") == "1", "the like");

            Click("Table/SeatInfo Dialog/grid/AddFriend Button");
            // The button text changes at once, before any answer comes back.
            Assert.Equal("Request sent", Find("Table/SeatInfo Dialog/grid/AddFriend Button").GetComponentInChildren<Text>().text);
            NotificationView notification = Find("Notification Dialog").GetComponent<NotificationView>();
            Until(() => notification.content.text.Contains("accepted your friend request"), "the friend notification");
            Assert.Contains("Robot", notification.content.text);

            Click("Table/SeatInfo Dialog/head/Abuse Button");
            // Reporting hides the abuse button until the dialog is opened again.
            Assert.False(Find("Table/SeatInfo Dialog/head/Abuse Button").activeSelf);
            Click("Table/SeatInfo Dialog/Block Button");
            // The block is confirmed through the core's block event carrying the bot's uid.
            Until(() => blocked == Bot, "the block");
            Assert.Contains(ENetMsgId.profile_abuse_req, sent);
            Click("Table/SeatInfo Dialog/Close Button");
            OpenSeatInfo(Seat5);
            Assert.True(Find("Table/SeatInfo Dialog/head/Abuse Button").activeSelf);
        }

        [Fact]
        public void ASecondNotificationStaysUpWhileTheFirstCloses()
        {
            EnterRoom();
            SitDown();
            NotificationView notification = Find("Notification Dialog").GetComponent<NotificationView>();
            OpenSeatInfo(Seat5);
            Click("Table/SeatInfo Dialog/grid/AddFriend Button");
            Until(() => notification.content.text.Contains("accepted"), "the first notification");
            // Two seconds let the first notification age before the second request is sent.
            Run(2);
            Click("Table/SeatInfo Dialog/grid/AddFriend Button");
            Until(() => notification.content.text.Contains("rejected"), "the second notification");
            Run(1);
            // One second after the second notification, the dialog is still up, so the first one
            // closing does not hide it.
            Assert.True(notification.gameObject.activeSelf);
        }

        [Fact]
        public void AnAnswerToAFriendRequestAfterThePlayerLeftShowsNothing()
        {
            EnterRoom();
            // Uid Bot + 1 matches no seat at the table, so neither answer may put text in the
            // notification.
            room.TableById(1).OnFriendAddSucceed(Bot + 1);
            room.TableById(1).OnFriendAddFailed(Bot + 1);
            Assert.Equal("", Find("Notification Dialog").GetComponent<NotificationView>().content.text);
        }

        [Fact]
        public void TheBotsFriendRequestIsAccepted()
        {
            EnterRoom();
            SitDown();
            // The bot's friend request is already waiting when the player sits down.
            Assert.True(Find("Table/FriendRequest Dialog").activeSelf);
            Click("Table/FriendRequest Dialog/Accept Button");
            Assert.False(Find("Table/FriendRequest Dialog").activeSelf);
            // Now friends, so asking the bot again is turned down.
            OpenSeatInfo(Seat5);
            Click("Table/SeatInfo Dialog/grid/AddFriend Button");
            NotificationView notification = Find("Notification Dialog").GetComponent<NotificationView>();
            Until(() => notification.content.text.Contains("rejected your friend request"), "the answer to a second request");
        }

        [Fact]
        public void ASeatTimerStoppedAndStartedAgainRunsItsFullTime()
        {
            EnterRoom();
            SeatView seat = Find("Table/Seats_9/Seat5").GetComponent<SeatView>();
            seat.TimerStart(10);
            Run(5);
            seat.TimerStop();
            seat.TimerStart(10);
            Run(6);
            // At 6 s into the second start (11 s after the first), the countdown still shows, so
            // starting again reset the 10 s instead of continuing the first run.
            Assert.True(Find(Seat5 + "countDownImage").activeSelf);
        }

        [Fact]
        public void ATimerViewStoppedAndStartedAgainRunsItsFullTime()
        {
            TimerView timer = new GameObject("Timer").AddComponent<TimerView>();
            Engine.Step(0.1f);
            // The same timing as the seat timer, on a bare TimerView.
            timer.Start(10);
            Run(5);
            timer.Stop();
            timer.Start(10);
            Run(6);
            Assert.True(timer.gameObject.activeSelf);
        }

        [Fact]
        public void KeyAStartsNoTimerOnline()
        {
            EnterRoom();
            Input.Press(KeyCode.A);
            Run(1);
            Input.Release(KeyCode.A);
            // A fill of 1 means no countdown ran on seat 3 while A was held.
            Assert.Equal(1f, Find("Table/Seats_9/Seat3/countDownImage").GetComponent<Image>().fillAmount);
        }

        [Fact]
        public void StandingUpLeavesTheSeatAndWatches()
        {
            EnterRoom();
            SitDown();
            Click("Table/Menu Button");
            Click("Table/Menu/Stand Up Button");
            // The sit button showing again confirms that seat 1 was freed.
            Until(() => Find(Seat1 + "Idle Layer").activeInHierarchy, "the sit button again");
            Assert.False(Find(Seat1 + "Playing Layer").activeSelf);
            Assert.False(Find("Table/Chat Button").activeSelf);
            Assert.Equal("Robot", Text(Seat5 + "Playing Layer/Name Text"));
            Run(1);
            // The menu closes within a second of standing up.
            Assert.False(Find("Table/Menu").activeSelf);
        }

        [Fact]
        public void LeavingAsksThenLoadsTheLobby()
        {
            string loaded = null;
            SceneManager.sceneLoader = name => loaded = name;
            EnterRoom();
            Click("Table/Menu Button");
            Click("Table/Menu/Leave Game Button");
            Assert.True(Find("Quit Dialog").activeSelf);
            Click("Quit Dialog/Yes Button");
            // One short step lets the scene load run.
            Run(0.1f);
            Assert.Equal("Lobby", loaded);
            Assert.Contains(ENetMsgId.holdem_leave_req, sent);
        }

        [Fact]
        public void ServerGoingAwayShowsTheServerErrorDialog()
        {
            EnterRoom();
            Assert.False(Find("ServerError Dialog").activeSelf);
            // Stops the server in the middle of the session.
            server.Dispose();
            Until(() => Find("ServerError Dialog").activeSelf, "the server-error dialog");
            Assert.Equal("Unable to connect", Text("ServerError Dialog/Title Text"));
        }
    }
}
