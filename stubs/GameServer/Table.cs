// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// One table of nine seats with a seated bot. It walks each hand in order: blinds, preflop, flop,
// turn, river, show hand, winner, hand end, then the next hand at once.
using System;
using System.Collections.Generic;
using System.Linq;
using NetProto.Api;
using NetProto.Proto;
using Solvirex.Dalrarix.Networking;

namespace GameServer
{
    public partial class Server
    {
        const uint TableId = 1;
        const byte TableSize = 9;
        const uint Blind = 10;
        const ulong BuyInMin = 100;
        const ulong BuyInMax = 2000;
        const byte BotSeat = 5;
        const long BotBank = 1000000;

        /// <summary>
        /// Gift prices by type (0 food, 1 drink, 2 emoji) and id (from 1).
        /// </summary>
        static readonly uint[][] GiftPrices =
        {
            new uint[] { 20, 50, 100, 200, 500, 1000 },
            new uint[] { 10, 20, 50, 100, 200, 500 },
            new uint[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 },
        };

        class Seat
        {
            public byte sid;
            public Account account;
            public long chips;
            public long bet;
            public long put;
            public byte action;
            public bool sittingOut = true;
            public bool folded, acted;
            public byte[] cards = new byte[0];
        }

        readonly Random random;
        readonly Seat[] table = new Seat[TableSize + 1];
        readonly HashSet<Client> visitors = new HashSet<Client>();
        readonly HashSet<uint> askedByBot = new HashSet<uint>();
        Account bot;

        readonly List<Seat> hand = new List<Seat>();
        readonly List<byte> board = new List<byte>();
        Queue<byte> deck;
        byte[] stacked;
        byte dealer, active;
        long currentBet, pot;

        /// <summary>
        /// The next hand deals these cards first: two to each seat in the hand, in seat-number order,
        /// then the flop, turn and river. The rest of the deck stays shuffled.
        /// </summary>
        public void StackDeck(params byte[] cards)
        {
            lock (sync) stacked = cards;
        }

        IEnumerable<Seat> Seated
        {
            get { return table.Where(s => s != null); }
        }

        Seat SeatOf(Account a)
        {
            return Seated.FirstOrDefault(s => s.account == a);
        }

        void Broadcast(ENetMsgId id, NetBase msg, Client except = null)
        {
            foreach (Client c in visitors) if (c != except) c.Send(id, msg);
        }

        static table_id_info TableIdInfo()
        {
            table_id_info t = new table_id_info();
            t.tid = TableId;
            return t;
        }

        static table_seat_id_info SeatIdInfo(byte sid)
        {
            table_seat_id_info t = new table_seat_id_info();
            t.tid = TableId;
            t.sid = sid;
            return t;
        }

        void RegisterTable()
        {
            bot = NewAccount("Robot", BotBank);
            bot.country = "CAN";
            SeatBot();
            On(ENetMsgId.holdem_playnow_req, holdem_join_table_req_info.UnPack, (c, m) =>
            {
                visitors.Add(c);
                c.Send(ENetMsgId.holdem_join_table_success_ack, TableIdInfo());
            });
            On(ENetMsgId.holdem_init_sync_table_req, table_id_info.UnPack, (c, m) => Sync(c));
            On(ENetMsgId.holdem_sitdown_req, table_seat_id_info.UnPack, SitDown);
            On(ENetMsgId.holdem_buyin_req, table_chips_info.UnPack, BuyIn);
            On(ENetMsgId.holdem_check_req, table_id_info.UnPack, (c, m) => Act(c, ENetMsgId.holdem_check_req, 0));
            On(ENetMsgId.holdem_call_req, table_id_info.UnPack, (c, m) => Act(c, ENetMsgId.holdem_call_req, 0));
            On(ENetMsgId.holdem_fold_req, table_id_info.UnPack, (c, m) => Act(c, ENetMsgId.holdem_fold_req, 0));
            On(ENetMsgId.holdem_allin_req, table_id_info.UnPack, (c, m) => Act(c, ENetMsgId.holdem_allin_req, 0));
            On(ENetMsgId.holdem_bet_req, table_chips_info.UnPack, (c, m) => Act(c, ENetMsgId.holdem_bet_req, (long)m.chips));
            On(ENetMsgId.stand_up_req, table_id_info.UnPack, (c, m) =>
            {
                Seat s = SeatOf(c.account);
                if (s == null) return;
                StandUp(s);
                c.Send(ENetMsgId.table_visitor_mode_ack, VisitorMode(true));
            });
            On(ENetMsgId.holdem_leave_req, table_id_info.UnPack, (c, m) =>
            {
                Seat s = SeatOf(c.account);
                if (s != null) StandUp(s);
                visitors.Remove(c);
            });
            On(ENetMsgId.holdem_text_chat_req, text_chat_req_info.UnPack, (c, m) =>
            {
                Seat s = SeatOf(c.account);
                text_chat_ack_info t = new text_chat_ack_info();
                t.tid = TableId;
                t.seat_id = s == null ? (byte)0 : s.sid;
                t.channel_id = m.channel_id;
                t.text = m.text;
                Broadcast(ENetMsgId.holdem_text_chat_ack, t);
            });
            On(ENetMsgId.table_show_emoji_req, table_show_emoji_req_info.UnPack, (c, m) =>
            {
                Seat s = SeatOf(c.account);
                if (s == null) return;
                table_show_emoji_ack_info e = new table_show_emoji_ack_info();
                e.tid = TableId;
                e.sid = s.sid;
                e.emoji_id = m.emoji_id;
                Broadcast(ENetMsgId.table_show_emoji_ack, e, c);
            });
            On(ENetMsgId.gift_food_list_req, table_id_info.UnPack, (c, m) => c.Send(ENetMsgId.gift_food_list_succeed_ack, GiftList(0)));
            On(ENetMsgId.gift_drink_list_req, table_id_info.UnPack, (c, m) => c.Send(ENetMsgId.gift_drink_list_succeed_ack, GiftList(1)));
            On(ENetMsgId.gift_emoji_list_req, table_id_info.UnPack, (c, m) => c.Send(ENetMsgId.gift_emoji_list_succeed_ack, GiftList(2)));
            On(ENetMsgId.holdem_gift_send_req, gift_send_req_info.UnPack, SendGift);
            On(ENetMsgId.holdem_chips_send_req, chips_send_req_info.UnPack, SendChips);
        }

        static gift_list_info GiftList(byte type)
        {
            gift_list_info l = new gift_list_info();
            l.tid = TableId;
            l.data = GiftPrices[type].Select((price, i) =>
            {
                gift_item_info g = new gift_item_info();
                g.type = type;
                g.id = (byte)(i + 1);
                g.price = price;
                return g;
            }).ToArray();
            return l;
        }

        table_visitor_mode_info VisitorMode(bool visitor)
        {
            table_visitor_mode_info v = new table_visitor_mode_info();
            v.tid = TableId;
            v.is_visitor = visitor;
            v.idle_seats = Enumerable.Range(1, TableSize).Where(i => table[i] == null).Select(i => (byte)i).ToArray();
            return v;
        }

        holdem_table_seat_info SeatInfo(Seat s)
        {
            holdem_table_seat_info i = new holdem_table_seat_info();
            i.tid = TableId;
            i.sid = s.sid;
            i.uid = s.account.uid;
            i.chips = (ulong)s.chips;
            i.bet = (ulong)s.bet;
            i.action = s.action;
            i.name = s.account.name;
            i.country = s.account.country;
            return i;
        }

        void Sync(Client c)
        {
            visitors.Add(c);
            Seat mine = SeatOf(c.account);
            holdem_init_table_info t = new holdem_init_table_info();
            t.tid = TableId;
            t.blind = Blind;
            t.human_seat_id = mine == null ? (byte)1 : mine.sid;
            t.size = TableSize;
            t.pot = (ulong)pot;
            t.call = mine == null ? 0 : (ulong)Math.Max(0, currentBet - mine.bet);
            t.dealer_id = dealer;
            t.current_seat_id = active;
            t.seats = Seated.Select(s =>
            {
                holdem_seat_info i = new holdem_seat_info();
                i.sid = s.sid;
                i.uid = s.account.uid;
                i.chips = (ulong)s.chips;
                i.bet = (ulong)s.bet;
                i.action = s.action;
                i.name = s.account.name;
                return i;
            }).ToArray();
            t.community_cards = board.ToArray();
            t.cards = mine != null && hand.Contains(mine) ? mine.cards : new byte[0];
            c.Send(ENetMsgId.holdem_init_sync_table_succeed_ack, t);
            c.Send(ENetMsgId.table_visitor_mode_ack, VisitorMode(mine == null));
        }

        void SeatBot()
        {
            byte sid = table[BotSeat] == null ? BotSeat : (byte)Enumerable.Range(1, TableSize).FirstOrDefault(i => table[i] == null);
            if (sid == 0) return;
            if (bot.chips < (long)BuyInMax) bot.chips = BotBank;
            Seat s = new Seat();
            s.sid = sid;
            s.account = bot;
            s.chips = (long)BuyInMax;
            s.sittingOut = false;
            bot.chips -= s.chips;
            table[sid] = s;
            Broadcast(ENetMsgId.holdem_table_seat_info_ack, SeatInfo(s));
        }

        void SitDown(Client c, table_seat_id_info m)
        {
            if (m.sid < 1 || m.sid > TableSize || table[m.sid] != null || SeatOf(c.account) != null)
            {
                c.Send(ENetMsgId.holdem_sitdown_failed_ack, Error(409, "seat " + m.sid + " is not free"));
                return;
            }
            if (c.account.chips < (long)BuyInMin)
            {
                c.Send(ENetMsgId.table_no_enough_chips_ack, TableIdInfo());
                return;
            }
            visitors.Add(c);
            Seat s = new Seat();
            s.sid = m.sid;
            s.account = c.account;
            table[m.sid] = s;
            c.Send(ENetMsgId.holdem_sitdown_succeed_ack, SeatIdInfo(m.sid));
            c.Send(ENetMsgId.table_buyin_ack, BuyInOffer(c.account));
            if (SeatOf(bot) == null) SeatBot();
            if (askedByBot.Add(c.account.uid) && !c.account.friends.Contains(bot.uid))
            {
                c.account.friendRequests.Add(bot.uid);
                c.Send(ENetMsgId.profile_friend_request_action_ack, UserId(bot.uid));
            }
        }

        static table_buyin_info BuyInOffer(Account a)
        {
            table_buyin_info b = new table_buyin_info();
            b.tid = TableId;
            b.min = BuyInMin;
            b.max = Math.Min(BuyInMax, (ulong)a.chips);
            b.balance = (ulong)a.chips;
            return b;
        }

        /// <summary>
        /// A buy-in out of the offer's range is answered with the offer again.
        /// </summary>
        void BuyIn(Client c, table_chips_info m)
        {
            Seat s = SeatOf(c.account);
            if (s == null) return;
            if (m.chips < BuyInMin || m.chips > BuyInMax || (long)m.chips > c.account.chips)
            {
                c.Send(ENetMsgId.table_buyin_ack, BuyInOffer(c.account));
                return;
            }
            c.account.chips -= (long)m.chips;
            s.chips += (long)m.chips;
            s.sittingOut = false;
            Broadcast(ENetMsgId.holdem_table_seat_info_ack, SeatInfo(s));
            if (hand.Count > 0) c.Send(ENetMsgId.holdem_wait_for_next_hand_ack, TableIdInfo());
            else StartHand();
        }

        /// <summary>
        /// Gives the seat's chips back to its account; a seat in the hand folds.
        /// </summary>
        void StandUp(Seat s)
        {
            table[s.sid] = null;
            s.account.chips += s.chips;
            s.chips = 0;
            Broadcast(ENetMsgId.holdem_leave_ack, SeatIdInfo(s.sid));
            if (hand.Contains(s) && !s.folded)
            {
                s.folded = true;
                if (active == s.sid || hand.Count(x => !x.folded) == 1) Advance();
            }
        }

        /// <summary>
        /// The client's connection ended.
        /// </summary>
        void Left(Client c)
        {
            visitors.Remove(c);
            if (c.account.client != c) return;
            c.account.client = null;
            Seat s = SeatOf(c.account);
            if (s != null) StandUp(s);
        }

        void SendGift(Client c, gift_send_req_info m)
        {
            Seat from = SeatOf(c.account);
            if (from == null || m.gift_type >= GiftPrices.Length || m.gift_id < 1 || m.gift_id > GiftPrices[m.gift_type].Length) return;
            byte[] to = m.to_seat == 0 ? Seated.Select(s => s.sid).ToArray() : table[Math.Min(m.to_seat, TableSize)] != null ? new byte[] { m.to_seat } : new byte[0];
            long cost = GiftPrices[m.gift_type][m.gift_id - 1] * to.Length;
            if (to.Length == 0 || cost > from.chips) return;
            from.chips -= cost;
            gift_send_ack_info g = new gift_send_ack_info();
            g.tid = TableId;
            g.gift_type = m.gift_type;
            g.gift_id = m.gift_id;
            g.from_seat = from.sid;
            g.to_seats = to;
            g.balance = (ulong)from.chips;
            Broadcast(ENetMsgId.holdem_gift_send_ack, g);
        }

        void SendChips(Client c, chips_send_req_info m)
        {
            Seat from = SeatOf(c.account);
            Seat to = m.to_seat >= 1 && m.to_seat <= TableSize ? table[m.to_seat] : null;
            if (from == null || to == null || to == from || m.chips == 0 || m.chips > from.chips)
            {
                chips_send_failed_info f = new chips_send_failed_info();
                f.msg = "chips not sent";
                f.remaining = from == null ? 0 : (int)Math.Min(int.MaxValue, from.chips);
                c.Send(ENetMsgId.holdem_chips_send_failed_ack, f);
                return;
            }
            from.chips -= m.chips;
            to.chips += m.chips;
            chips_send_succeed_info ok = new chips_send_succeed_info();
            ok.tid = TableId;
            ok.from_seat = from.sid;
            ok.to_seat = to.sid;
            ok.chips = m.chips;
            Broadcast(ENetMsgId.holdem_chips_send_succeed_ack, ok);
        }

        /// <summary>
        /// Deals a hand when two seats can cover the big blind. A player who can't is told so and
        /// sits out until a buy-in; the bot leaves and comes back with the next player to sit down.
        /// </summary>
        void StartHand()
        {
            if (hand.Count > 0) return;
            foreach (Seat s in Seated.Where(s => !s.sittingOut && s.chips < Blind).ToList())
            {
                if (s.account == bot) StandUp(s);
                else
                {
                    s.sittingOut = true;
                    if (s.account.Online) s.account.client.Send(ENetMsgId.table_no_enough_chips_ack, TableIdInfo());
                }
            }
            List<Seat> players = Seated.Where(s => !s.sittingOut).ToList();
            if (players.Count < 2)
            {
                foreach (Seat s in players) if (s.account.Online) s.account.client.Send(ENetMsgId.holdem_wait_for_others_ack, TableIdInfo());
                return;
            }
            hand.AddRange(players);
            List<byte> cards = Enumerable.Range(1, 52).Select(i => (byte)i).OrderBy(i => random.Next()).ToList();
            if (stacked != null) cards = stacked.Concat(cards.Except(stacked)).ToList();
            stacked = null;
            deck = new Queue<byte>(cards);
            foreach (Seat s in hand) s.cards = new byte[] { deck.Dequeue(), deck.Dequeue() };

            dealer = Next(dealer, hand).sid;
            Seat sb = hand.Count == 2 ? table[dealer] : Next(dealer, hand);
            Seat bb = Next(sb.sid, hand);
            Put(sb, Blind / 2);
            Put(bb, Blind);
            currentBet = Blind;
            holdem_hand_start_info h = new holdem_hand_start_info();
            h.tid = TableId;
            h.dealer_seat_id = dealer;
            h.blind = Blind;
            h.sb_seat_id = sb.sid;
            h.sb_seat_bet = (ulong)sb.bet;
            h.sb_seat_balance = (ulong)sb.chips;
            h.bb_seat_id = bb.sid;
            h.bb_seat_bet = (ulong)bb.bet;
            h.bb_seat_balance = (ulong)bb.chips;
            h.mainpot = (ulong)pot;
            Broadcast(ENetMsgId.holdem_hand_start_ack, h);
            foreach (Client c in visitors)
            {
                foreach (Seat s in hand)
                {
                    if (s.account != c.account) c.Send(ENetMsgId.holdem_preflop_without_cards_ack, SeatIdInfo(s.sid));
                    else
                    {
                        holdem_preflop_info p = new holdem_preflop_info();
                        p.tid = TableId;
                        p.card1 = s.cards[0];
                        p.card2 = s.cards[1];
                        c.Send(ENetMsgId.holdem_preflop_with_cards_ack, p);
                    }
                }
            }
            active = bb.sid;
            Advance();
        }

        /// <summary>
        /// The first seat of the list after sid, going round the table.
        /// </summary>
        static Seat Next(byte sid, List<Seat> among)
        {
            return among.OrderBy(s => (s.sid - sid - 1 + TableSize) % TableSize).FirstOrDefault();
        }

        void Put(Seat s, long chips)
        {
            chips = Math.Min(chips, s.chips);
            s.chips -= chips;
            s.bet += chips;
            s.put += chips;
        }

        /// <summary>
        /// A player's action, only from the active seat. A bet of N puts N more into the seat's bet:
        /// a bet when nobody has bet yet, a raise over another bet, all in when it is the whole stack.
        /// </summary>
        void Act(Client c, ENetMsgId req, long amount)
        {
            Seat s = SeatOf(c.account);
            if (s == null || s.sid != active || !hand.Contains(s)) return;
            long toCall = currentBet - s.bet;
            if ((req == ENetMsgId.holdem_check_req && toCall > 0) || (req == ENetMsgId.holdem_bet_req && (amount <= 0 || amount > s.chips || (amount < toCall && amount < s.chips))))
            {
                c.Send(ENetMsgId.holdem_seat_action_ack, ActionInfo(s));
                return;
            }
            Act(s, req, amount);
        }

        void Act(Seat s, ENetMsgId req, long amount)
        {
            s.acted = true;
            if (req == ENetMsgId.holdem_fold_req)
            {
                s.folded = true;
                s.action = (byte)Proto.SeatAction.Fold;
                Broadcast(ENetMsgId.holdem_fold_with_seat_ack, SeatIdInfo(s.sid));
            }
            else if (req == ENetMsgId.holdem_check_req)
            {
                s.action = (byte)Proto.SeatAction.Check;
                Broadcast(ENetMsgId.holdem_check_with_seat_ack, SeatIdInfo(s.sid));
            }
            else
            {
                ENetMsgId ack = ENetMsgId.holdem_call_with_seat_ack;
                s.action = (byte)Proto.SeatAction.Call;
                if (req == ENetMsgId.holdem_call_req) amount = currentBet - s.bet;
                if (req == ENetMsgId.holdem_allin_req) amount = s.chips;
                Put(s, amount);
                if (s.bet > currentBet)
                {
                    ack = currentBet == 0 ? ENetMsgId.holdem_bet_with_seat_ack : ENetMsgId.holdem_raise_with_seat_ack;
                    s.action = (byte)(currentBet == 0 ? Proto.SeatAction.Bet : Proto.SeatAction.Raise);
                    currentBet = s.bet;
                    foreach (Seat x in hand) if (x != s) x.acted = false;
                }
                if (s.chips == 0) ack = ENetMsgId.holdem_allin_with_seat_ack;
                holdem_seat_chips_bet_info b = new holdem_seat_chips_bet_info();
                b.tid = TableId;
                b.id = s.sid;
                b.chips = (ulong)s.chips;
                b.bet = (ulong)s.bet;
                Broadcast(ack, b);
            }
            Advance();
        }

        holdem_seat_action_info ActionInfo(Seat s)
        {
            long toCall = currentBet - s.bet;
            holdem_seat_action_info a = new holdem_seat_action_info();
            a.tid = TableId;
            a.min = (ulong)Math.Min(s.chips, toCall > 0 ? toCall : Blind);
            a.max = (ulong)s.chips;
            a.balance = (ulong)s.chips;
            a.fold = true;
            a.check = toCall == 0;
            a.call = toCall > 0;
            a.bet = currentBet == 0 && s.chips > 0;
            a.raise = currentBet > 0 && s.chips > toCall;
            return a;
        }

        /// <summary>
        /// Hands the turn to the next seat that owes an action, or ends the betting round: the next
        /// street, the show hand after the river, or the winner when one seat is left.
        /// </summary>
        void Advance()
        {
            List<Seat> live = hand.Where(s => !s.folded).ToList();
            if (live.Count == 1)
            {
                Pay(live, 0, new byte[0]);
                return;
            }
            List<Seat> canAct = live.Where(s => s.chips > 0 && table[s.sid] == s).ToList();
            List<Seat> owing = canAct.Where(s => s.bet < currentBet || (!s.acted && canAct.Count > 1)).ToList();
            if (owing.Count > 0)
            {
                Seat next = Next(active, owing);
                active = next.sid;
                Broadcast(ENetMsgId.holdem_active_seat_ack, SeatIdInfo(active));
                Turn(next);
                return;
            }
            foreach (Seat s in hand)
            {
                pot += s.bet;
                s.bet = 0;
                s.acted = false;
            }
            currentBet = 0;
            if (board.Count == 5)
            {
                Showdown(live);
                return;
            }
            Seat first = canAct.Count > 1 ? Next(dealer, canAct) : null;
            active = first == null ? (byte)0 : first.sid;
            int count = board.Count == 0 ? 3 : 1;
            for (int i = 0; i < count; i++) board.Add(deck.Dequeue());
            if (board.Count == 3)
            {
                holdem_flop_info f = new holdem_flop_info();
                f.tid = TableId;
                f.card1 = board[0];
                f.card2 = board[1];
                f.card3 = board[2];
                f.active_seat_id = active;
                f.mainpot = (ulong)pot;
                Broadcast(ENetMsgId.holdem_flop_ack, f);
            }
            else if (board.Count == 4)
            {
                holdem_turn_info t = new holdem_turn_info();
                t.tid = TableId;
                t.card = board[3];
                t.active_seat_id = active;
                t.mainpot = (ulong)pot;
                Broadcast(ENetMsgId.holdem_turn_ack, t);
            }
            else
            {
                holdem_river_info r = new holdem_river_info();
                r.tid = TableId;
                r.card = board[4];
                r.active_seat_id = active;
                r.mainpot = (ulong)pot;
                Broadcast(ENetMsgId.holdem_river_ack, r);
            }
            if (first == null) Advance();
            else Turn(first);
        }

        /// <summary>
        /// The bot checks or calls at once; a player is asked.
        /// </summary>
        void Turn(Seat s)
        {
            if (s.account == bot) Act(s, currentBet > s.bet ? ENetMsgId.holdem_call_req : ENetMsgId.holdem_check_req, 0);
            else if (s.account.Online) s.account.client.Send(ENetMsgId.holdem_seat_action_ack, ActionInfo(s));
        }

        void Showdown(List<Seat> live)
        {
            var best = live.Select(s => (seat: s, hand: Best(s.cards.Concat(board).ToArray()))).ToList();
            long top = best.Max(x => x.hand.score);
            foreach (Seat s in live)
            {
                holdem_seat_cards_info h = new holdem_seat_cards_info();
                h.tid = TableId;
                h.sid = s.sid;
                h.card1 = s.cards[0];
                h.card2 = s.cards[1];
                Broadcast(ENetMsgId.holdem_showhand_with_seat_ack, h);
            }
            var won = best.Where(x => x.hand.score == top).ToList();
            Pay(won.Select(x => x.seat).ToList(), won[0].hand.type, won[0].hand.cards);
        }

        /// <summary>
        /// The winners share what each seat put in, up to the most a winner put in; the rest goes
        /// back. Then the hand ends and the next one starts.
        /// </summary>
        void Pay(List<Seat> winners, byte type, byte[] cards)
        {
            long most = winners.Max(s => s.put);
            long won = 0;
            foreach (Seat s in hand)
            {
                long take = Math.Min(s.put, most);
                won += take;
                s.chips += s.put - take;
            }
            for (int i = 0; i < winners.Count; i++)
            {
                Seat w = winners[i];
                long share = won / winners.Count + (i == 0 ? won % winners.Count : 0);
                w.chips += share;
                Account a = w.account;
                a.handsWon++;
                a.biggestEarnings = Math.Max(a.biggestEarnings, share - w.put);
                if (a.week != ThisWeek())
                {
                    a.week = ThisWeek();
                    a.weekWon = 0;
                }
                a.weekWon += share - w.put;
                if (type > a.bestHandType)
                {
                    a.bestHandType = type;
                    a.bestHand = cards;
                }
                if (a.handsWon == 1)
                {
                    honor_item h = new honor_item();
                    h.name = "First Win";
                    h.date_of_acquisition = DateTime.UtcNow.ToString("yyyy-MM-dd");
                    h.short_desc = "Won a hand";
                    h.image_url = string.Empty;
                    a.honors.Add(h);
                }
                holdem_winner_info win = new holdem_winner_info();
                win.tid = TableId;
                win.sid = w.sid;
                win.chips = (ulong)share;
                win.total = (ulong)w.chips;
                win.handtype = type;
                win.cards = cards;
                Broadcast(ENetMsgId.holdem_win_with_seat_ack, win);
            }
            foreach (Seat s in hand)
            {
                s.account.handsPlayed++;
                if (table[s.sid] != s) s.account.chips += s.chips;
                s.bet = s.put = 0;
                s.action = 0;
                s.folded = s.acted = false;
                s.cards = new byte[0];
            }
            hand.Clear();
            board.Clear();
            pot = currentBet = 0;
            active = 0;
            Broadcast(ENetMsgId.holdem_hand_end_ack, TableIdInfo());
            StartHand();
        }

        /// <summary>
        /// The best five of seven cards: its score (higher wins), its Proto.HandType and its cards.
        /// </summary>
        static (long score, byte type, byte[] cards) Best(byte[] seven)
        {
            (long score, byte type, byte[] cards) best = (-1, 0, null);
            for (int i = 0; i < seven.Length; i++)
            {
                for (int j = i + 1; j < seven.Length; j++)
                {
                    byte[] five = seven.Where((c, k) => k != i && k != j).ToArray();
                    byte type;
                    long score = Score(five, out type);
                    if (score > best.score) best = (score, type, five);
                }
            }
            return best;
        }

        static long Score(byte[] five, out byte type)
        {
            int[] ranks = five.Select(c => (c - 1) % 13 == 0 ? 14 : (c - 1) % 13 + 1).ToArray();
            var groups = ranks.GroupBy(r => r).OrderByDescending(g => g.Count()).ThenByDescending(g => g.Key).ToList();
            int[] order = groups.SelectMany(g => Enumerable.Repeat(g.Key, g.Count())).ToArray();
            bool flush = five.All(c => (c - 1) / 13 == (five[0] - 1) / 13);
            bool wheel = order.SequenceEqual(new[] { 14, 5, 4, 3, 2 });
            bool straight = groups.Count == 5 && (order[0] - order[4] == 4 || wheel);
            if (wheel) order = new[] { 5, 4, 3, 2, 1 };
            Proto.HandType t;
            if (straight && flush) t = order[0] == 14 ? Proto.HandType.RoyalFlush : Proto.HandType.StraightFlush;
            else if (groups[0].Count() == 4) t = Proto.HandType.FourOfAKind;
            else if (groups[0].Count() == 3 && groups[1].Count() == 2) t = Proto.HandType.FullHouse;
            else if (flush) t = Proto.HandType.Flush;
            else if (straight) t = Proto.HandType.Straight;
            else if (groups[0].Count() == 3) t = Proto.HandType.ThreeOfAKind;
            else if (groups[0].Count() == 2 && groups[1].Count() == 2) t = Proto.HandType.TwoPair;
            else if (groups[0].Count() == 2) t = Proto.HandType.Pair;
            else t = Proto.HandType.HighCard;
            type = (byte)t;
            long score = (long)t;
            foreach (int r in order) score = score * 15 + r;
            return score;
        }
    }
}
