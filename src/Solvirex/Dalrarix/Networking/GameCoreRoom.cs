/*
 * Handles play at a table: the player's own moves and requests (fold, check, call, bet, all-in,
 * sit, stand, leave, buy-in, chat, chips, gifts, emoji) and everything the server pushes during a
 * hand. Outgoing requests go through Networking and are only logged offline, and their results
 * mostly arrive as separate server messages rather than callbacks. _register_handlers, run from
 * _initRoomScene during Init, gives NetCore one decoder per message id. Each decoder unpacks the
 * bytes, disposes the buffer, converts, raises the matching event if anyone listens, and returns
 * the decoded message. Many decoders only decode and return the type a request action elsewhere
 * casts.
 */
using UnityEngine;
using NetProto;

namespace Solvirex.Dalrarix.Networking
{
    partial class GameCore : Singleton<GameCore> , IRoom
    {
        /// <summary>
        /// Built once in _initRoomScene and passed with every sit-down, like and seat-profile
        /// request.
        /// </summary>
        System.Action<object> gotSitdownSucceedAction;
        System.Action<object> gotProfileLikeSucceedAction;
        System.Action<object> gotSeatInfoProfileGetSucceedAction;

        /// <summary>
        /// Starts with an empty delegate, so the winner decoder can raise it without a null check.
        /// It carries the table id, seat, a text of the winning cards and the chips won.
        /// </summary>
        public event System.Action<uint, int, string, ulong> RoomOnHandHistoryNewItem = delegate(uint a, int b, string c, ulong d){};
        public event System.Action<Proto.FlopInfo> RoomOnDeckFlopWithCards;
        public event System.Action<Proto.TurnInfo> RoomOnDeckTurnWithCard;
        public event System.Action<Proto.RiverInfo> RoomOnDeckRiverWithCard;
        public event System.Action<Proto.SeatInfo> RoomOnSeatInfo;
        public event System.Action<uint,int,int> RoomOnSeatPreflopWithCards;
        public event System.Action<uint,int> RoomOnSeatPreflopWithoutCards;
        public event System.Action<uint, int, int, string> RoomOnSeatTextChat;
        public event System.Action<uint,int,int,uint> RoomOnSeatSendChips;
        public event System.Action<Proto.SendGiftInfo> RoomOnSeatSendGift;
        public event System.Action<uint,int> RoomOnSeatLeave;
        public event System.Action<uint,int,int,int> RoomOnSeatShowHand;
        public event System.Action<uint,int> RoomOnSeatCheck;
        public event System.Action<Proto.SeatChipsBetInfo> RoomOnSeatCall;
        public event System.Action<Proto.SeatChipsBetInfo> RoomOnSeatRaise;
        public event System.Action<Proto.SeatChipsBetInfo> RoomOnSeatBet;
        public event System.Action<Proto.SeatChipsBetInfo> RoomOnSeatAllIn;
        public event System.Action<uint,int> RoomOnSeatFold;
        public event System.Action<Proto.TableInitInfo> RoomOnInitTable;
        public event System.Action<uint,int> RoomOnTableActiveSeat;
        public event System.Action<Proto.SeatActionReqInfo> RoomOnTableSeatActionReq;
        public event System.Action<uint> RoomOnTableHandEnd;
        public event System.Action<Proto.BuyInInfo> RoomOnTableBuyIn;
        public event System.Action<Proto.VisitorInfo> RoomOnVisitorMode;
        public event System.Action<Proto.Winner> RoomOnWinner;
        public event System.Action<uint,int> RoomOnSitDown;
        public event System.Action<uint,uint> RoomOnProfileLike;
        public event System.Action<Proto.HandStartInfo> RoomOnTableHandStart;
        public event System.Action<Proto.SeatInfoUserProfileInfo> RoomOnSeatInfoGotProfile;
        public event System.Action<Proto.GiftList> RoomOnGiftStoreDrinkList;
        public event System.Action<Proto.GiftList> RoomOnGiftStoreFoodList;
        public event System.Action<Proto.GiftList> RoomOnGiftStoreEmojiList;
        public event System.Action<uint> RoomOnNotificationWaitForNextHand;
        public event System.Action<uint> RoomOnNotificationWaitForOthers;
        public event System.Action<uint> RoomOnNotificationNoChips;
        public event System.Action<Proto.EmojiInfo> RoomOnShowEmojiWithSeat;

        /// <summary>
        /// Fold, check, call and all-in send only the table id, and offline they only log. The
        /// result comes back as a pushed seat message, such as holdem_fold_with_seat_ack, decoded
        /// in _register_handlers.
        /// </summary>
        public void RoomFold(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomFold Offline");
            }
            else
            {
                net.RoomFoldReq(tid);
            }
        }
        public void RoomCheck(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomCheck Offline");
            }
            else
            {
                net.RoomCheckReq(tid);
            }
        }
        public void RoomCall(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomCall Offline");
            }
            else
            {
                net.RoomCallReq(tid);
            }
        }
        /// <summary>
        /// The amount is sent as given. The allowed range reaches the client earlier through
        /// RoomOnTableSeatActionReq as min and max. The bet itself returns via
        /// holdem_bet_with_seat_ack.
        /// </summary>
        public void RoomBet(uint tid, ulong amount)
        {
            if (OfflineMode)
            {
                TODO("RoomBet Offline");
            }
            else
            {
                net.RoomBetReq(tid, amount);
            }
        }
        /// <summary>
        /// An all-in is reported back through holdem_allin_with_seat_ack as RoomOnSeatAllIn.
        /// </summary>
        public void RoomAllIn(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomAllIn Offline");
            }
            else
            {
                net.RoomAllInReq(tid);
            }
        }
        /// <summary>
        /// Stand up and leave send only the table id. Seat departures return through
        /// holdem_leave_ack as RoomOnSeatLeave.
        /// </summary>
        public void RoomStandUp(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomStandUp Offline");
            }
            else
            {
                net.RoomStandUpReq(tid);
            }
        }

        public void RoomLeave(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomLeave Offline");
            }
            else
            {
                net.RoomLeaveReq(tid);
            }
        }
        /// <summary>
        /// The buy-in limits and balance arrive earlier in table_buyin_ack as RoomOnTableBuyIn. The
        /// amount here is sent as given.
        /// </summary>
        public void RoomBuyIn(uint tid, ulong amount)
        {
            if (OfflineMode)
            {
                TODO("RoomBuyIn Offline");
            }
            else
            {
                net.RoomBuyInReq(tid, amount);
            }
        }
        /// <summary>
        /// The seat id is sent as given. Success comes through gotSitdownSucceedAction with the
        /// table and seat from the reply, and no failure action is passed.
        /// </summary>
        public void RoomSitDown(uint tid, int sid)
        {
            if (OfflineMode)
            {
                TODO("RoomSitDown Offline");
            }
            else
            {
                net.RoomSitDownReq(tid, sid, gotSitdownSucceedAction);
            }
        }
        /// <summary>
        /// The full table state returns in holdem_init_sync_table_succeed_ack and is raised as
        /// RoomOnInitTable.
        /// </summary>
        public void RoomSyncTable(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomSyncTable Offline");
            }
            else
            {
                // holdem_init_table_info
                net.RoomSyncTableReq(tid);
            }
        }

        /// <summary>
        /// Sends chips from the local seat to seat sid. The transfer is reported through
        /// holdem_chips_send_succeed_ack as RoomOnSeatSendChips with both seats and the amount.
        /// </summary>
        public void RoomSendChips(uint tid, int sid, uint chips)
        {
            if(OfflineMode)
            {
                TODO("RoomSendChips Offline");
            }
            else
            {
                net.RoomChipsSendReq(tid, sid, chips);
            }
        }
        /// <summary>
        /// The like is confirmed through gotProfileLikeSucceedAction with the table id and uid from
        /// the reply.
        /// </summary>
        public void RoomProfileLike(uint tid, uint uid)
        {
            if(OfflineMode)
            {
                TODO("RoomProfileLike Offline");
            }
            else
            {
                net.RoomProfileLikeReq(tid, uid, gotProfileLikeSucceedAction);
            }
        }
        /// <summary>
        /// The seat player's profile returns through gotSeatInfoProfileGetSucceedAction as
        /// RoomOnSeatInfoGotProfile.
        /// </summary>
        public void RoomSeatInfoProfileGet(uint tid, uint uid)
        {
            if(OfflineMode)
            {
                TODO("RoomSeatInfoProfileGet Offline");
            }
            else
            {
                net.RoomSeatInfoProfileGetReq(tid, uid, gotSeatInfoProfileGetSucceedAction);
            }
        }
        /// <summary>
        /// Food and drink lists pass no callback. Their replies are handled by the gift_food_list
        /// and gift_drink_list decoders in _register_handlers.
        /// </summary>
        public void RoomGiftFoodListReq(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomGiftFoodList Offline");
            }
            else
            {
                net.RoomGiftFoodListReq(tid);
            }
        }
        public void RoomGiftDrinkListReq(uint tid)
        {
            if (OfflineMode)
            {
                TODO("RoomGiftDrinkList Offline");
            }
            else
            {
                net.RoomGiftDrinkListReq(tid);
            }
        }
        /// <summary>
        /// The emoji list uses a closure made on each call. The gift_emoji_list decoder only
        /// returns the gift_list_info this closure casts, then copies id, type and price per item.
        /// </summary>
        public void RoomGiftEmojiListReq(uint tid)
        {
            if(OfflineMode)
            {
                TODO("RoomGiftEmojiListReq");
            }
            else
            {
                System.Action<object> gotRoomGiftEmojiListSucceedAction = (object obj) =>
                {
                    if (RoomOnGiftStoreEmojiList == null)
                    {
                        TODO("RoomOnGiftStoreEmojiList");
                        return;
                    }
                    NetProto.Proto.gift_list_info info = (NetProto.Proto.gift_list_info)obj;
                    Proto.GiftList ret;
                    ret = new Proto.GiftList();
                    ret.tid = info.tid;
                    ret.list = new Proto.GiftItem[info.data.Length];
                    for (int i = 0; i < info.data.Length; ++i)
                    {
                        ret.list[i].id = info.data[i].id;
                        ret.list[i].type = info.data[i].type;
                        ret.list[i].price = info.data[i].price;
                    }
                    RoomOnGiftStoreEmojiList.Invoke(ret);
                };
                net.RoomGiftEmojiListReq(tid, gotRoomGiftEmojiListSucceedAction);
            }
        }
        /// <summary>
        /// Always sends on channel 0. The message returns through holdem_text_chat_ack with its
        /// channel and seat.
        /// </summary>
        public void RoomTextChat(uint tid, string txt)
        {
            if(OfflineMode)
            {
                TODO("RoomTextChat Offline");
            }
            else
            {
                net.RoomTextChatReq(tid, 0, txt);
            }
        }
        /// <summary>
        /// Gift type and id are sent as given, and the result arrives through holdem_gift_send_ack
        /// as RoomOnSeatSendGift.
        /// </summary>
        public void RoomBuyGiftForSeat(uint tid, int sid, int gift_type, int gift_id)
        {
            if(OfflineMode)
            {
                TODO("RoomBuyGiftForSeat Offline");
            }
            else
            {
                net.RoomBuyGiftForSeat(tid, sid, gift_type, gift_id);
            }
        }
        /// <summary>
        /// The emoji is raised locally before anything is sent, so offline play still shows it. If
        /// table_show_emoji_ack later arrives for the same emoji, gotShowEmojiAck raises the event
        /// again.
        /// </summary>
        public void RoomShowEmojiReq(uint tid, int sid, uint emoji_id)
        {
            // simulate
            if(RoomOnShowEmojiWithSeat!=null)
            {
                Proto.EmojiInfo info = new Proto.EmojiInfo();
                info.tid = tid;
                info.sid = sid;
                info.emoji_id = emoji_id;
                RoomOnShowEmojiWithSeat(info);
            }
            if(!OfflineMode)
            {
                net.RoomShowEmojiReq(tid, emoji_id);
            }
        }

        /// <summary>
        /// Called once from Init. It builds the three callback actions, then registers all message
        /// decoders.
        /// </summary>
        void _initRoomScene()
        {
            // Casts to table_seat_id_info and raises the table and seat the server confirms.
            gotSitdownSucceedAction = (object obj) =>
            {
                NetProto.Proto.table_seat_id_info info = (NetProto.Proto.table_seat_id_info)obj;
                if (RoomOnSitDown != null) RoomOnSitDown(info.tid, info.sid);
                else Error("RoomOnSitDown");
            };
            gotProfileLikeSucceedAction = (object obj) =>
            {
                NetProto.Proto.table_uid_info info = (NetProto.Proto.table_uid_info)obj;
                if (RoomOnProfileLike != null) RoomOnProfileLike(info.tid, info.uid);
                else Error("RoomOnProfileLike");
            };
            // Copies the seat player's name and like count, and turns the country string into the
            // enum through Locale.
            gotSeatInfoProfileGetSucceedAction = (object obj) =>
            {
                NetProto.Proto.table_profile_info info = (NetProto.Proto.table_profile_info)obj;
                if (RoomOnSeatInfoGotProfile != null)
                {
                    Proto.SeatInfoUserProfileInfo pinfo;
                    pinfo = new Proto.SeatInfoUserProfileInfo();
                    pinfo.tid = info.tid;
                    pinfo.uid = info.uid;
                    pinfo.name = info.name;
                    pinfo.like = info.like;
                    pinfo.country = Locale.StringToCountryCodeAlpha3(info.country);
                    RoomOnSeatInfoGotProfile(pinfo);
                }
                else Error("RoomOnSeatInfoGotProfile");
            };

            // Register
            _register_handlers();
        }

        /// <summary>
        /// Registers one decoder per message id with NetCore, each in its own block so the local
        /// names don't collide. Every decoder follows the same order: wrap the bytes, unpack,
        /// dispose the buffer, then convert and raise. Disposing comes before the event, so
        /// subscribers only see the unpacked message. Each decoder returns the unpacked object
        /// whether or not an event was raised.
        /// </summary>
        void _register_handlers()
        {
            {
                // Full table snapshot sent on join or sync. Seats and community cards are copied
                // element by element into new arrays, and empty lists give empty arrays.
                NetProto.Dispatcher.MsgHandler gotHoldemInitTable = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_init_table_info info = NetProto.Proto.holdem_init_table_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnInitTable != null)
                    {
                        Proto.TableInitInfo pinfo;
                        pinfo = new Proto.TableInitInfo();
                        pinfo.Id = info.tid;
                        pinfo.Blind = info.blind;
                        pinfo.Tax = info.tax;
                        pinfo.HumanSeatId = info.human_seat_id;
                        pinfo.Size = info.size;
                        pinfo.Pot = info.pot;
                        pinfo.Call = info.call;
                        pinfo.DealerSeatId = info.dealer_id;
                        pinfo.CurrentSeatId = info.current_seat_id;
                        // Seat slots are assigned in place, which relies on Proto.SeatInfo being a
                        // value type.
                        pinfo.Seats = new Proto.SeatInfo[info.seats.Length];
                        for (int i = 0; i < info.seats.Length; ++i)
                        {
                            pinfo.Seats[i].Id = info.seats[i].sid;
                            pinfo.Seats[i].Uid = info.seats[i].uid;
                            pinfo.Seats[i].Chips = info.seats[i].chips;
                            pinfo.Seats[i].Bet = info.seats[i].bet;
                            // The numeric action is cast to Proto.SeatAction with no range check,
                            // so an unknown number becomes an unnamed enum value.
                            pinfo.Seats[i].Action = (Proto.SeatAction)info.seats[i].action;
                            pinfo.Seats[i].Name = info.seats[i].name;
                        }
                        pinfo.CommunityCards = new int[info.community_cards.Length];
                        for (int i = 0; i < info.community_cards.Length; ++i)
                        {
                            pinfo.CommunityCards[i] = info.community_cards[i];
                        }
                        RoomOnInitTable(pinfo);
                    }
                    else Error("RoomOnInitTable");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_init_sync_table_succeed_ack, gotHoldemInitTable);
            }
            {
                // Marks whose turn it is, passing the table id and seat id.
                NetProto.Dispatcher.MsgHandler holdemActiveSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_seat_id_info info = NetProto.Proto.table_seat_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnTableActiveSeat!=null) RoomOnTableActiveSeat(info.tid, info.sid);
                    else Error("RoomOnTableActiveSeat");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_active_seat_ack, holdemActiveSeatAck);
            }
            {
                // Prompt for the local player's move: min and max amounts, the balance and one
                // flag for each allowed action.
                NetProto.Dispatcher.MsgHandler holdemSeatActionAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_seat_action_info info = NetProto.Proto.holdem_seat_action_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnTableSeatActionReq != null)
                    {
                        Proto.SeatActionReqInfo pinfo;
                        pinfo = new Proto.SeatActionReqInfo();
                        pinfo.tid = info.tid;
                        pinfo.min = info.min;
                        pinfo.max = info.max;
                        // The reply's balance is exposed to subscribers as chips.
                        pinfo.chips = info.balance;
                        pinfo.canFold = info.fold;
                        pinfo.canCheck = info.check;
                        pinfo.canBet = info.bet;
                        pinfo.canCall = info.call;
                        pinfo.canRaise = info.raise;
                        RoomOnTableSeatActionReq(pinfo);
                    }
                    else Error("RoomOnTableSeatActionReq");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_seat_action_ack, holdemSeatActionAck);
            }
            {
                // Check, fold, preflop-without-cards, leave and active seat all use
                // table_seat_id_info and pass on only tid and sid.
                NetProto.Dispatcher.MsgHandler holdemSeatCheckAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_seat_id_info info = NetProto.Proto.table_seat_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatCheck!=null) RoomOnSeatCheck(info.tid, info.sid);
                    else Error("RoomOnSeatCheck");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_check_with_seat_ack, holdemSeatCheckAck);
            }
            {
                // Call, raise, bet and all-in all use holdem_seat_chips_bet_info. Its id field
                // becomes sid, and chips and bet are copied as sent.
                NetProto.Dispatcher.MsgHandler holdemCallWithSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_seat_chips_bet_info info = NetProto.Proto.holdem_seat_chips_bet_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnSeatCall != null)
                    {
                        Proto.SeatChipsBetInfo pinfo;
                        pinfo = new Proto.SeatChipsBetInfo();
                        pinfo.tid = info.tid;
                        pinfo.sid = info.id;
                        pinfo.chips = info.chips;
                        pinfo.bet = info.bet;
                        RoomOnSeatCall(pinfo);
                    }
                    else Error("RoomOnSeatCall");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_call_with_seat_ack, holdemCallWithSeatAck);
            }
            {
                // A seat folded. The local player's own fold, sent by RoomFold, is reported here
                // too.
                NetProto.Dispatcher.MsgHandler holdemFoldWithSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_seat_id_info info = NetProto.Proto.table_seat_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatFold!=null) RoomOnSeatFold(info.tid, info.sid);
                    else Error("RoomOnSeatFold");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_fold_with_seat_ack, holdemFoldWithSeatAck);
            }
            {
                // Flop: three cards and the main pot. The active seat from the same message is
                // raised right after the flop event, and only when the flop has a subscriber;
                // without one, neither event fires.
                NetProto.Dispatcher.MsgHandler holdemFlopAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_flop_info info = NetProto.Proto.holdem_flop_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnDeckFlopWithCards != null)
                    {
                        Proto.FlopInfo pinfo;
                        pinfo = new Proto.FlopInfo();
                        pinfo.tid = info.tid;
                        pinfo.card1 = info.card1;
                        pinfo.card2 = info.card2;
                        pinfo.card3 = info.card3;
                        pinfo.mainpot = info.mainpot;
                        RoomOnDeckFlopWithCards(pinfo);
                        // active seat
                        if (RoomOnTableActiveSeat != null) RoomOnTableActiveSeat(info.tid, info.active_seat_id);
                        else Error("RoomOnTableActiveSeat");
                    }
                    else Error("RoomOnDeckFlopWithCards");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_flop_ack, holdemFlopAck);
            }
            {
                // Turn works like the flop but with a single card. The active seat again follows
                // only when the turn event has a subscriber.
                NetProto.Dispatcher.MsgHandler holdemTurnAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_turn_info info = NetProto.Proto.holdem_turn_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnDeckTurnWithCard != null)
                    {
                        Proto.TurnInfo pinfo;
                        pinfo = new Proto.TurnInfo();
                        pinfo.tid = info.tid;
                        pinfo.card = info.card;
                        pinfo.mainpot = info.mainpot;
                        RoomOnDeckTurnWithCard(pinfo);
                        // active seat
                        if (RoomOnTableActiveSeat != null) RoomOnTableActiveSeat(info.tid, info.active_seat_id);
                        else Error("RoomOnTableActiveSeat");
                    }
                    else Error("RoomOnDeckTurnWithCard");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_turn_ack, holdemTurnAck);
            }
            {
                // River follows the turn's pattern: one card, the main pot, then the active seat.
                NetProto.Dispatcher.MsgHandler holdemRiverAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_river_info info = NetProto.Proto.holdem_river_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnDeckRiverWithCard != null)
                    {
                        Proto.RiverInfo pinfo;
                        pinfo = new Proto.RiverInfo();
                        pinfo.tid = info.tid;
                        pinfo.card = info.card;
                        pinfo.mainpot = info.mainpot;
                        RoomOnDeckRiverWithCard(pinfo);
                        // active seat
                        if (RoomOnTableActiveSeat != null) RoomOnTableActiveSeat(info.tid, info.active_seat_id);
                        else Error("RoomOnTableActiveSeat");
                    }
                    else Error("RoomOnDeckTurnWithCard");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_river_ack, holdemRiverAck);
            }
            {
                // The local player's two hole cards. The message carries only the table id, not a
                // seat.
                NetProto.Dispatcher.MsgHandler holdemPreflopWithCardsAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_preflop_info info = NetProto.Proto.holdem_preflop_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatPreflopWithCards!=null) RoomOnSeatPreflopWithCards(info.tid, info.card1, info.card2);
                    else Error("RoomOnSeatPreflopWithCards");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_preflop_with_cards_ack, holdemPreflopWithCardsAck);
            }
            {
                // Another seat was dealt cards face down, with its table and seat id.
                NetProto.Dispatcher.MsgHandler holdemPreflopWithoutCardsAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_seat_id_info info = NetProto.Proto.table_seat_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatPreflopWithoutCards!=null) RoomOnSeatPreflopWithoutCards(info.tid, info.sid);
                    else Error("RoomOnSeatPreflopWithoutCards");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_preflop_without_cards_ack, holdemPreflopWithoutCardsAck);
            }
            {
                // Hand start: dealer seat, blind, the small and big blind seats with their bets
                // and balances, and the main pot.
                NetProto.Dispatcher.MsgHandler holdemHandStartAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_hand_start_info info = NetProto.Proto.holdem_hand_start_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnTableHandStart != null)
                    {
                        Proto.HandStartInfo pinfo;
                        pinfo = new Proto.HandStartInfo();
                        pinfo.tid = info.tid;
                        pinfo.dealer_seat_id = info.dealer_seat_id;
                        pinfo.blind = info.blind;
                        pinfo.sb_seat_id = info.sb_seat_id;
                        pinfo.sb_seat_bet = info.sb_seat_bet;
                        // Both blinds' balances are exposed as chips, matching the naming used in
                        // SeatActionReqInfo.
                        pinfo.sb_seat_chips = info.sb_seat_balance;
                        pinfo.bb_seat_id = info.bb_seat_id;
                        pinfo.bb_seat_bet = info.bb_seat_bet;
                        pinfo.bb_seat_chips = info.bb_seat_balance;
                        pinfo.mainpot = info.mainpot;
                        RoomOnTableHandStart(pinfo);
                    }
                    else Error("holdem_hand_start_info");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_hand_start_ack, holdemHandStartAck);
            }
            {
                // A seat reveals its two cards, with table, seat and both cards in that order.
                NetProto.Dispatcher.MsgHandler holdemShowhandAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_seat_cards_info info = NetProto.Proto.holdem_seat_cards_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatShowHand!=null)RoomOnSeatShowHand(info.tid, info.sid, info.card1, info.card2);
                    else Error("RoomOnSeatShowHand");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_showhand_with_seat_ack, holdemShowhandAck);
            }
            {
                // All-in by a seat, converted the same way as call, raise and bet.
                NetProto.Dispatcher.MsgHandler holdemAllinWithSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_seat_chips_bet_info info = NetProto.Proto.holdem_seat_chips_bet_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatAllIn!=null)
                    {
                        Proto.SeatChipsBetInfo pinfo;
                        pinfo = new Proto.SeatChipsBetInfo();
                        pinfo.tid = info.tid;
                        pinfo.sid = info.id;
                        pinfo.chips = info.chips;
                        pinfo.bet = info.bet;
                        RoomOnSeatAllIn(pinfo);
                    }
                    else Error("RoomOnSeatAllIn");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_allin_with_seat_ack, holdemAllinWithSeatAck);
            }

            {
                // Raise by a seat; id becomes sid as in the other chip-bet messages.
                NetProto.Dispatcher.MsgHandler holdemRaiseWithSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_seat_chips_bet_info info = NetProto.Proto.holdem_seat_chips_bet_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatRaise!=null)
                    {
                        Proto.SeatChipsBetInfo pinfo;
                        pinfo = new Proto.SeatChipsBetInfo();
                        pinfo.tid = info.tid;
                        pinfo.sid = info.id;
                        pinfo.chips = info.chips;
                        pinfo.bet = info.bet;
                        RoomOnSeatRaise(pinfo);
                    }
                    else Error("holdemRaiseWithSeatAck");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_raise_with_seat_ack, holdemRaiseWithSeatAck);
            }

            {
                // Single-seat update. Country is converted through Locale, and the numeric action
                // is cast to SeatAction without checks.
                NetProto.Dispatcher.MsgHandler holdemTableSeatBroadcastInfoAck = (byte[] data) =>
                {
                    // tid, id, uid, name, chips, action
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_table_seat_info info = NetProto.Proto.holdem_table_seat_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnSeatInfo != null)
                    {
                        Proto.SeatInfo pinfo;
                        pinfo = new Proto.SeatInfo();
                        pinfo.Tid = info.tid;
                        pinfo.Id = info.sid;
                        pinfo.Uid = info.uid;
                        pinfo.Name = info.name;
                        pinfo.Chips = info.chips;
                        pinfo.Action = (Proto.SeatAction)info.action;
                        pinfo.Country = Locale.StringToCountryCodeAlpha3(info.country);
                        RoomOnSeatInfo(pinfo);
                    }
                    else Error("RoomOnSeatInfo");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_table_seat_info_ack, holdemTableSeatBroadcastInfoAck);
            }
            {
                // Winner: copies the cards and builds a text of each card's short name followed by
                // a space, so two cards give two names, each with a trailing space. RoomOnWinner
                // fires first, then the hand-history item with table, seat, that text and the
                // chips won. The history item fires only when RoomOnWinner has a subscriber.
                NetProto.Dispatcher.MsgHandler holdemWinWithSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_winner_info info = NetProto.Proto.holdem_winner_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnWinner!=null)
                    {
                        Proto.Winner pinfo;
                        pinfo = new Proto.Winner();
                        pinfo.tid = info.tid;
                        pinfo.seat = info.sid;
                        pinfo.chips = info.chips;
                        pinfo.total = info.total;
                        // The hand type number is cast to Proto.HandType without a range check.
                        pinfo.handtype = (Proto.HandType)info.handtype;
                        pinfo.cards = new int[info.cards.Length];
                        string cardstring = string.Empty;
                        for (int i = 0; i < info.cards.Length; ++i)
                        {
                            pinfo.cards[i] = info.cards[i];
                            cardstring += Proto.CardShortName(info.cards[i]) + " ";
                        }
                        RoomOnWinner(pinfo);
                        RoomOnHandHistoryNewItem(info.tid, info.sid, cardstring, pinfo.chips);
                    }
                    else Error("RoomOnWinner");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_win_with_seat_ack, holdemWinWithSeatAck);
            }
            {
                // End of hand, carrying only the table id.
                NetProto.Dispatcher.MsgHandler holdemHandEndAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_id_info info = NetProto.Proto.table_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnTableHandEnd!=null)RoomOnTableHandEnd(info.tid);
                    else Error("RoomOnTableHandEnd");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_hand_end_ack, holdemHandEndAck);
            }
            {
                // Bet by a seat, converted like call and raise.
                NetProto.Dispatcher.MsgHandler holdemBetWithSeatAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_seat_chips_bet_info info = NetProto.Proto.holdem_seat_chips_bet_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatBet!=null)
                    {
                        Proto.SeatChipsBetInfo pinfo;
                        pinfo = new Proto.SeatChipsBetInfo();
                        pinfo.tid = info.tid;
                        pinfo.sid = info.id;
                        pinfo.chips = info.chips;
                        pinfo.bet = info.bet;
                        RoomOnSeatBet(pinfo);
                    }
                    else Error("RoomOnSeatBet");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_bet_with_seat_ack, holdemBetWithSeatAck);
            }
            {
                // Visitor mode: whether the local player is only watching, plus the free seats
                // copied into a new array. An empty list gives an empty array.
                NetProto.Dispatcher.MsgHandler tableIdleVisitorModeAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_visitor_mode_info info = NetProto.Proto.table_visitor_mode_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnVisitorMode != null)
                    {
                        Proto.VisitorInfo pinfo;
                        pinfo = new Proto.VisitorInfo();
                        pinfo.tid = info.tid;
                        pinfo.isVisitor = info.is_visitor;
                        pinfo.idleSeats = new int[info.idle_seats.Length];
                        for (int i = 0; i < info.idle_seats.Length; ++i)
                        {
                            pinfo.idleSeats[i] = info.idle_seats[i];
                        }
                        RoomOnVisitorMode(pinfo);
                    }
                    else Error("RoomOnVisitorMode");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.table_visitor_mode_ack, tableIdleVisitorModeAck);
            }
            {
                // Buy-in prompt with the minimum, maximum and current balance. RoomBuyIn then
                // sends the chosen amount.
                NetProto.Dispatcher.MsgHandler tableBuyinAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_buyin_info info = NetProto.Proto.table_buyin_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnTableBuyIn!=null)
                    {
                        Proto.BuyInInfo pinfo;
                        pinfo = new Proto.BuyInInfo();
                        pinfo.tid = info.tid;
                        pinfo.min = info.min;
                        pinfo.max = info.max;
                        pinfo.balance = info.balance;
                        RoomOnTableBuyIn(pinfo);
                    }
                    else Error("RoomOnTableBuyIn");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.table_buyin_ack, tableBuyinAck);
            }
            {
                // No-chips, wait-for-others and wait-for-next-hand notices each carry only the
                // table id.
                NetProto.Dispatcher.MsgHandler tableNoEnoughChipsAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_id_info info = NetProto.Proto.table_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnNotificationNoChips != null) RoomOnNotificationNoChips(info.tid);
                    else Error("RoomOnNotificationNoChips");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.table_no_enough_chips_ack, tableNoEnoughChipsAck);
            }
            {
                // A seat left the table, with table and seat id.
                NetProto.Dispatcher.MsgHandler holdemLeaveAck = (byte[] data) =>
                {
                    // tid, sid
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_seat_id_info info = NetProto.Proto.table_seat_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatLeave!=null) RoomOnSeatLeave(info.tid, info.sid);
                    else Error("RoomOnSeatLeave");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_leave_ack, holdemLeaveAck);
            }
            {
                NetProto.Dispatcher.MsgHandler holdemWaitForOthersAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_id_info info = NetProto.Proto.table_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnNotificationWaitForOthers != null) RoomOnNotificationWaitForOthers(info.tid);
                    else Error("RoomOnNotificationWaitForOthers");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_wait_for_others_ack, holdemWaitForOthersAck);
            }
            {
                NetProto.Dispatcher.MsgHandler holdemWaitForNextHandAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_id_info info = NetProto.Proto.table_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnNotificationWaitForNextHand != null) RoomOnNotificationWaitForNextHand(info.tid);
                    else Error("RoomOnNotificationWaitForNextHand");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_wait_for_next_hand_ack, holdemWaitForNextHandAck);
            }
            {
                // Chip transfer from one seat to another, with the amount, raised for the request
                // made by RoomSendChips.
                NetProto.Dispatcher.MsgHandler holdemChipsSendSucceedAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.chips_send_succeed_info info = NetProto.Proto.chips_send_succeed_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatSendChips!=null) RoomOnSeatSendChips(info.tid, info.from_seat, info.to_seat, info.chips);
                    else Error("RoomOnSeatSendChips");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_chips_send_succeed_ack, holdemChipsSendSucceedAck);
            }
            {
                // A gift sent from one seat to one or more seats. The target seats are copied into
                // a new array, and the sender's new balance is exposed as FromSeatBalance.
                NetProto.Dispatcher.MsgHandler gotGiftSend = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.gift_send_ack_info info = NetProto.Proto.gift_send_ack_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(RoomOnSeatSendGift!=null)
                    {
                        Proto.SendGiftInfo pinfo;
                        pinfo = new Proto.SendGiftInfo();
                        pinfo.Tid = info.tid;
                        pinfo.FromSeat = info.from_seat;
                        pinfo.ToSeats = new int[info.to_seats.Length];
                        for (int i = 0; i < info.to_seats.Length; ++i)
                            pinfo.ToSeats[i] = info.to_seats[i];
                        pinfo.FromSeatBalance = info.balance;
                        pinfo.Type = info.gift_type;
                        pinfo.Id = info.gift_id;
                        RoomOnSeatSendGift(pinfo);
                    }
                    else Error("RoomOnSeatSendGift");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_gift_send_ack, gotGiftSend);
            }

            {
                // Text chat with table, channel, seat and text, in that order.
                NetProto.Dispatcher.MsgHandler gotTextChat = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.text_chat_ack_info info = NetProto.Proto.text_chat_ack_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnSeatTextChat != null) RoomOnSeatTextChat(info.tid, info.channel_id, info.seat_id, info.text);
                    else Error("RoomOnSeatTextChat");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_text_chat_ack, gotTextChat);
            }

            {
                // Food list: each gift's id, type and price copied into a new Proto.GiftList. Food
                // and drink use the same message type and differ only by message id and event.
                NetProto.Dispatcher.MsgHandler gotGiftFoodList = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.gift_list_info info = NetProto.Proto.gift_list_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnGiftStoreFoodList != null)
                    {
                        Proto.GiftList pinfo;
                        pinfo = new Proto.GiftList();
                        pinfo.tid = info.tid;
                        pinfo.list = new Proto.GiftItem[info.data.Length];
                        for (int i = 0; i < info.data.Length; ++i)
                        {
                            pinfo.list[i].id = info.data[i].id;
                            pinfo.list[i].type = info.data[i].type;
                            pinfo.list[i].price = info.data[i].price;
                        }
                        RoomOnGiftStoreFoodList(pinfo);
                    }
                    else Error("RoomOnGiftStoreFoodList");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.gift_food_list_succeed_ack, gotGiftFoodList);
            }
            {
                // Drink list, converted the same way as the food list.
                NetProto.Dispatcher.MsgHandler gotGiftDrinkList = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.gift_list_info info = NetProto.Proto.gift_list_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnGiftStoreDrinkList != null)
                    {
                        Proto.GiftList pinfo;
                        pinfo = new Proto.GiftList();
                        pinfo.tid = info.tid;
                        pinfo.list = new Proto.GiftItem[info.data.Length];
                        for (int i = 0; i < info.data.Length; ++i)
                        {
                            pinfo.list[i].id = info.data[i].id;
                            pinfo.list[i].type = info.data[i].type;
                            pinfo.list[i].price = info.data[i].price;
                        }
                        RoomOnGiftStoreDrinkList(pinfo);
                    }
                    else Error("RoomOnGftStoreDrinkList");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.gift_drink_list_succeed_ack, gotGiftDrinkList);
            }
            #region profile add friend
            {
                // Incoming friend request, carrying only the other player's uid.
                NetProto.Dispatcher.MsgHandler gotProfileFriendRequestAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.user_id info = NetProto.Proto.user_id.UnPack(bytearray);
                    bytearray.Dispose();
                    if (ProfileOnFriendRequest != null)
                    {
                        Proto.FriendRequestInfo pinfo;
                        pinfo = new Proto.FriendRequestInfo();
                        pinfo.uid = info.uid;
                        ProfileOnFriendRequest(pinfo);
                    }
                    else Error("ProfileOnFriendRequest == null");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_friend_request_action_ack, gotProfileFriendRequestAction);
            }
            {
                // Friend add success carries only the other player's uid.
                NetProto.Dispatcher.MsgHandler gotProfileFriendAddSuccessAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.user_id info = NetProto.Proto.user_id.UnPack(bytearray);
                    bytearray.Dispose();
                    if (ProfileOnAddFriendSucceed != null)
                    {
                        Proto.FriendRequestInfo pinfo;
                        pinfo = new Proto.FriendRequestInfo();
                        pinfo.uid = info.uid;
                        ProfileOnAddFriendSucceed(pinfo);
                    }
                    else Error("ProfileOnAddFriendSucceed == null");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_friend_add_success_ack, gotProfileFriendAddSuccessAction);
            }
            {
                // Friend add failure also carries only a uid, with no error code or message.
                NetProto.Dispatcher.MsgHandler gotProfileFriendAddFailedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.user_id info = NetProto.Proto.user_id.UnPack(bytearray);
                    bytearray.Dispose();
                    if(ProfileOnAddFriendFailed!=null)
                    {
                        Proto.FriendRequestInfo pinfo;
                        pinfo = new Proto.FriendRequestInfo();
                        pinfo.uid = info.uid;
                        ProfileOnAddFriendFailed(pinfo);
                    }
                    else Error("ProfileOnAddFriendFailed == null");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_friend_add_failed_ack, gotProfileFriendAddFailedAction);
            }
            #endregion
            // join_table
            {
                // Join table replies are only decoded here. The lobby's join actions cast
                // table_id_info on success and error_info on failure.
                NetProto.Dispatcher.MsgHandler onJoinTableSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_id_info info = NetProto.Proto.table_id_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.join_table_succeed_ack, onJoinTableSucceed);
            }

            {
                NetProto.Dispatcher.MsgHandler onJoinTableFailed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.join_table_failed_ack, onJoinTableFailed);
            }

            {
                // Table details for the lobby. This decoder raises LobbyOnTableInfoSucceed itself,
                // which is why LobbyTableInfoReq passes no callback.
                NetProto.Dispatcher.MsgHandler onJoinTableDetailSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_lobby_table_info info = NetProto.Proto.holdem_lobby_table_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(LobbyOnTableInfoSucceed==null)
                    {
                        TODO("LobbyOnTableInfoSucceed");
                        return info;
                    }
                    Proto.LobbyTable pinfo;
                    pinfo = new Proto.LobbyTable();
                    pinfo.tid = info.tid;
                    pinfo.blind = info.blind;
                    pinfo.speed = info.speed;
                    pinfo.buyin_min = info.buyin_min;
                    pinfo.buyin_max = info.buyin_max;
                    pinfo.size = info.size;
                    // An empty player list becomes a zero-length array. Otherwise each player is
                    // created before its fields are set.
                    if (info.players.Length == 0) pinfo.players = new Proto.SeatPlayer[0];
                    else
                    {
                        pinfo.players = new Proto.SeatPlayer[info.players.Length];
                        for (int i = 0; i < info.players.Length; ++i)
                        {
                            pinfo.players[i] = new Proto.SeatPlayer();
                            pinfo.players[i].SeatId = info.players[i].seat;
                            pinfo.players[i].Uid = info.players[i].uid;
                            pinfo.players[i].Name = info.players[i].name;
                            pinfo.players[i].Chips = info.players[i].chips;
                        }
                    }

                    LobbyOnTableInfoSucceed(pinfo);
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_lobby_table_info_succeed_ack, onJoinTableDetailSucceed);
            }

            {
                // Table details failure, mapped into Proto.ErrorInfo for LobbyOnTableInfoFailed.
                NetProto.Dispatcher.MsgHandler onJoinTableDetailFailed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if(LobbyOnTableInfoFailed==null)
                    {
                        TODO("LobbyOnTableInfoFailed");
                        return info;
                    }
                    Proto.ErrorInfo pinfo;
                    pinfo = new Proto.ErrorInfo();
                    pinfo.code = info.code;
                    pinfo.msg = info.msg;
                    LobbyOnTableInfoFailed(pinfo);
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_lobby_table_info_failed_ack, onJoinTableDetailFailed);
            }
            {
                // Report, block and unblock acks are only decoded here. The profile converters
                // cast user_id on success and error_info on failure.
                NetProto.Dispatcher.MsgHandler gotProfileAbuseSucceedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.user_id info = NetProto.Proto.user_id.UnPack(bytearray);
                    bytearray.Dispose();
                    
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_abuse_succeed_ack, gotProfileAbuseSucceedAction);
            }
            {
                NetProto.Dispatcher.MsgHandler gotProfileBlockSucceedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.user_id info = NetProto.Proto.user_id.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_block_succeed_ack, gotProfileBlockSucceedAction);
            }
            {
                NetProto.Dispatcher.MsgHandler gotProfileBlockFailedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_block_failed_ack, gotProfileBlockFailedAction);
            }
            {
                NetProto.Dispatcher.MsgHandler gotProfileUnblockSucceedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.user_id info = NetProto.Proto.user_id.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_unblock_succeed_ack, gotProfileUnblockSucceedAction);
            }
            {
                NetProto.Dispatcher.MsgHandler gotProfileUnblockFailedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_unblock_failed_ack, gotProfileUnblockFailedAction);
            }
            {
                // Profile fetch is only decoded here. The closure in ProfileGetReq casts the
                // profile_info returned.
                NetProto.Dispatcher.MsgHandler gotProfileGet2SucceedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.profile_info info = NetProto.Proto.profile_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_get_2_succeed_ack, gotProfileGet2SucceedAction);
            }

            {
                // Lobby categories are only decoded here. The per-call closures in
                // LobbyCategoriesReq do the conversion.
                NetProto.Dispatcher.MsgHandler gotLobbyCategoriesSucceedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_lobby_categories_info info = NetProto.Proto.holdem_lobby_categories_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_lobby_categories_succeed_ack, gotLobbyCategoriesSucceedAction);
            }
            {
                NetProto.Dispatcher.MsgHandler gotLobbyCategoriesFailedAction = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_lobby_categories_failed_ack, gotLobbyCategoriesFailedAction);
            }

            {
                // Weekly tournament decoders for individual, country and country top players, each
                // with success and failure. The converters built in _initMainMenuScene cast these
                // types.
                NetProto.Dispatcher.MsgHandler gotHoldemWeeklyTournamentListByIndividualSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_weekly_tournament_list_by_individual_info info = NetProto.Proto.holdem_weekly_tournament_list_by_individual_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_weekly_tournament_list_by_individual_succeed_ack, gotHoldemWeeklyTournamentListByIndividualSucceed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotHoldemWeeklyTournamentListByIndividualFailed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_weekly_tournament_list_by_individual_failed_ack, gotHoldemWeeklyTournamentListByIndividualFailed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotHoldemWeeklyTournamentListByCountrySucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_weekly_tournament_list_by_country_info info = NetProto.Proto.holdem_weekly_tournament_list_by_country_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_weekly_tournament_list_by_country_succeed_ack, gotHoldemWeeklyTournamentListByCountrySucceed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotHoldemWeeklyTournamentListByCountryFailed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_weekly_tournament_list_by_country_failed_ack, gotHoldemWeeklyTournamentListByCountryFailed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotHoldemWeeklyTournamentListByCountryTopPlayersSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_weekly_tournament_list_players_info info = NetProto.Proto.holdem_weekly_tournament_list_players_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_succeed_ack, gotHoldemWeeklyTournamentListByCountryTopPlayersSucceed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotHoldemWeeklyTournamentListByCountryTopPlayersFailed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_failed_ack, gotHoldemWeeklyTournamentListByCountryTopPlayersFailed);
            }
            {
                // Chips leaderboard is only decoded here and converted by
                // gotLeaderboardsListByChipsSucceedAction.
                NetProto.Dispatcher.MsgHandler gotLeaderboardsListAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.holdem_leaderboards_list_by_chips_info info = NetProto.Proto.holdem_leaderboards_list_by_chips_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.holdem_leaderboards_list_ack, gotLeaderboardsListAck);
            }
            {
                // An emoji shown by a seat, from the server. It raises the same event
                // RoomShowEmojiReq raises locally.
                NetProto.Dispatcher.MsgHandler gotShowEmojiAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.table_show_emoji_ack_info info = NetProto.Proto.table_show_emoji_ack_info.UnPack(bytearray);
                    bytearray.Dispose();
                    if (RoomOnShowEmojiWithSeat != null)
                    {
                        Proto.EmojiInfo pinfo;
                        pinfo = new Proto.EmojiInfo();
                        pinfo.tid = info.tid;
                        pinfo.sid = info.sid;
                        pinfo.emoji_id = info.emoji_id;
                        RoomOnShowEmojiWithSeat(pinfo);
                    }
                    else Error("RoomOnShowEmojiWithSeat");
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.table_show_emoji_ack, gotShowEmojiAck);
            }
            {
                // Poker statistics success and failure are only decoded here. The closures in
                // ProfileTexasPokerStatsReq convert them.
                NetProto.Dispatcher.MsgHandler gotTexasPokerStatsSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.texaspoker_stats_info info = NetProto.Proto.texaspoker_stats_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.texaspoker_stats_succeed_ack, gotTexasPokerStatsSucceed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotTexasPokerStatsFailed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.texaspoker_stats_failed_ack, gotTexasPokerStatsFailed);
            }
            {
                // Emoji gift list is only decoded here, for the closure in RoomGiftEmojiListReq.
                NetProto.Dispatcher.MsgHandler gotEmojiList = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.gift_list_info info = NetProto.Proto.gift_list_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.gift_emoji_list_succeed_ack, gotEmojiList);
            }

            {
                // Public comment post and comment list are decoded here for the profile closures.
                // The post returns uid_string.
                NetProto.Dispatcher.MsgHandler gotFacebookPublicCommentsPostSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.uid_string info = NetProto.Proto.uid_string.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_fackbook_public_comments_post_succeed_ack, gotFacebookPublicCommentsPostSucceed);
            }
            {
                NetProto.Dispatcher.MsgHandler gotProfileFacebookPublicCommentsSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.profile_facebook_public_comments_info info = NetProto.Proto.profile_facebook_public_comments_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_facebook_public_comments_succeed_ack, gotProfileFacebookPublicCommentsSucceed);
            }
            {
                // Honors are only decoded here, for the closure in ProfileHonorsReq.
                NetProto.Dispatcher.MsgHandler gotHoldemHonorsSucceed = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.profile_honor_info info = NetProto.Proto.profile_honor_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.profile_honors_succeed_ack, gotHoldemHonorsSucceed);
            }
            {
                // The notice arrives as json_data and is passed on as raw text by the closure in
                // MainMenuNoticeReq.
                NetProto.Dispatcher.MsgHandler gotNoticeAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.json_data info = NetProto.Proto.json_data.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.mainmenu_notice_ack, gotNoticeAck);
            }
            {
                // Inbox list and inbox detail are decoded here for the main-menu inbox closures.
                NetProto.Dispatcher.MsgHandler gotInboxListAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.inbox_list_info info = NetProto.Proto.inbox_list_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.inbox_list_succeed_ack, gotInboxListAck);
            }
            {
                NetProto.Dispatcher.MsgHandler gotInboxListDetailAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.inbox_list_detail_info info = NetProto.Proto.inbox_list_detail_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.inbox_list_detail_succeed_ack, gotInboxListDetailAck);
            }
            {
                // Inbox send success carries empty_data, and the send closure ignores its
                // argument. Failure carries error_info.
                NetProto.Dispatcher.MsgHandler gotInboxSendSucceedAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.empty_data info = NetProto.Proto.empty_data.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.inbox_send_succeed_ack, gotInboxSendSucceedAck);
            }
            {
                NetProto.Dispatcher.MsgHandler gotInboxSendFailedAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.error_info info = NetProto.Proto.error_info.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.inbox_send_failed_ack, gotInboxSendFailedAck);
            }
            {
                // The rating ack also carries empty_data; its closure only raises
                // MainMenuOnAppstoreRate.
                NetProto.Dispatcher.MsgHandler gotAppstoreRateAck = (byte[] data) =>
                {
                    NetProto.Proto.ByteArray bytearray = new NetProto.Proto.ByteArray(data);
                    NetProto.Proto.empty_data info = NetProto.Proto.empty_data.UnPack(bytearray);
                    bytearray.Dispose();
                    return info;
                };
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterHandler(NetProto.Api.ENetMsgId.appstore_rate_ack, gotAppstoreRateAck);
            }
        }
    }
}
