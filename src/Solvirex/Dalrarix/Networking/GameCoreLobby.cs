/*
 * Handles lobby requests: listing table categories, fetching one table's details and joining a
 * table. In offline mode, fixed sample data is returned at once. In online mode, requests go
 * through Networking, and replies are converted into Proto types before the matching event is
 * raised. Join results use two actions built once in _initLobbyScene. Category results use
 * closures made on each call. Table details come through decoders in the room part, which raise
 * LobbyOnTableInfoSucceed or LobbyOnTableInfoFailed.
 */
using UnityEngine;

namespace Solvirex.Dalrarix.Networking
{
    partial class GameCore : Singleton<GameCore> , ILobby
    {
        /// <summary>
        /// Built once in _initLobbyScene and passed with every online join request.
        /// </summary>
        System.Action<object> gotLobbyJoinTableSucceedAction;
        System.Action<object> gotLobbyJoinTableFailedAction;

        public event System.Action<Proto.LobbyCategoriesInfo> LobbyOnCategoriesSucceed;
        public event System.Action<Proto.ErrorInfo> LobbyOnCategoriesFailed;
        public event System.Action<Proto.LobbyTable> LobbyOnTableInfoSucceed;
        public event System.Action<Proto.ErrorInfo> LobbyOnTableInfoFailed;
        public event System.Action<uint> LobbyOnJoinTableSucceed;
        public event System.Action<Proto.ErrorInfo> LobbyOnJoinTableFailed;

        void _initLobbyScene()
        {
            // Casts to table_id_info, the type the join_table_succeed_ack decoder returns, and
            // passes on only the table id. With no subscriber, it logs and drops the reply.
            gotLobbyJoinTableSucceedAction = (object obj) =>
            {
                if (LobbyOnJoinTableSucceed == null)
                {
                    TODO("LobbyOnJoinTableSucceed");
                    return;
                }
                NetProto.Proto.table_id_info info = (NetProto.Proto.table_id_info)obj;
                LobbyOnJoinTableSucceed(info.tid);
            };
            // Casts to error_info, as the join_table_failed_ack decoder returns, and copies code
            // and msg into Proto.ErrorInfo.
            gotLobbyJoinTableFailedAction = (object obj) =>
            {
                if(LobbyOnJoinTableFailed==null)
                {
                    TODO("LobbyOnJoinTableFailed");
                    return;
                }
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                Proto.ErrorInfo ret;
                ret = new Proto.ErrorInfo();
                ret.code = info.code;
                ret.msg = info.msg;
                LobbyOnJoinTableFailed(ret);
            };
        }

        /// <summary>
        /// Offline returns two fixed categories: cid 1 "Starter" with tables 1 and 2, and cid 2
        /// "Pro" with tables 3 and 4. Nothing is raised when there is no subscriber.
        /// </summary>
        public void LobbyCategoriesReq()
        {
            if (OfflineMode) // Call Fake result.
            {
                if (LobbyOnCategoriesSucceed == null)
                {
                    TODO("LobbyOnCategoriesSucceed");
                    return;
                }

                Proto.LobbyCategoriesInfo ret;
                ret = new Proto.LobbyCategoriesInfo();
                // Elements are written in place after the array is created, which relies on
                // Proto.LobbyCategory being a value type.
                ret.Categories = new Proto.LobbyCategory[2];
                ret.Categories[0].cid = 1;
                ret.Categories[0].name = "Starter";
                ret.Categories[0].tables = new uint[] { 1, 2 };
                ret.Categories[1].cid = 2;
                ret.Categories[1].name = "Pro";
                ret.Categories[1].tables = new uint[] { 3, 4 };
                LobbyOnCategoriesSucceed(ret);
            }
            else
            {
                // output
                System.Action<object> gotLobbyCategoriesSucceedAction = (object obj) =>
                {
                    if (LobbyOnCategoriesSucceed == null)
                    {
                        TODO("gotLobbyCategoriesSucceedAction == null");
                        return;
                    }
                    if (LobbyOnCategoriesSucceed != null)
                    {
                        // Casts to holdem_lobby_categories_info, the type the
                        // holdem_lobby_categories_succeed_ack decoder returns. It builds one
                        // LobbyCategory per entry, in reply order.
                        NetProto.Proto.holdem_lobby_categories_info info = (NetProto.Proto.holdem_lobby_categories_info)obj;
                        Proto.LobbyCategoriesInfo pinfo;
                        pinfo = new Proto.LobbyCategoriesInfo();
                        Proto.LobbyCategory[] Categories = new Proto.LobbyCategory[info.list.Length];
                        for (int i = 0; i < info.list.Length; ++i)
                        {
                            NetProto.Proto.holdem_category category = info.list[i];
                            Proto.LobbyCategory pcategory;
                            pcategory = new Proto.LobbyCategory();
                            pcategory.cid = category.cid;
                            pcategory.name = category.name;
                            // A category with no tables keeps whatever tables value new
                            // LobbyCategory() gives it. Otherwise the field ends up pointing at
                            // the message's own array, not a copy, so changes to one show in the
                            // other.
                            if (category.tables.Length > 0)
                            {
                                pcategory.tables = new uint[category.tables.Length];
                                pcategory.tables = category.tables;
                            }
                            Categories[i] = pcategory;
                        }
                        pinfo.Categories = Categories;
                        LobbyOnCategoriesSucceed(pinfo);
                    }
                    else Errorf("gotLobbyCategoriesSucceedAction");
                };
                // The failure closure is also made fresh on each call. It maps error_info to
                // Proto.ErrorInfo, or logs when nothing listens.
                System.Action<object> gotLobbyCategoriesFailedAction = (object obj) =>
                {
                    if (LobbyOnCategoriesFailed == null)
                    {
                        TODO("gotLobbyCategoriesFailedAction");
                        return;
                    }
                    NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                    Proto.ErrorInfo pinfo;
                    pinfo = new Proto.ErrorInfo();
                    pinfo.code = info.code;
                    pinfo.msg = info.msg;
                    LobbyOnCategoriesFailed(pinfo);
                };

                // Both closures belong to this call only and are handed to Networking with the
                // request.
                net.LobbyCategoriesReq(gotLobbyCategoriesSucceedAction, gotLobbyCategoriesFailedAction);
            }
        }
        /// <summary>
        /// Offline sample data: table 1 has all nine seats filled, and any other id has five
        /// players in seats 1, 3, 5, 7 and 9. Both use blind 10, buy-in 100 to 10000 and size 9.
        /// Online, no callback is passed. The reply reaches LobbyOnTableInfoSucceed or
        /// LobbyOnTableInfoFailed through the holdem_lobby_table_info acks handled in
        /// _register_handlers.
        /// </summary>
        public void LobbyTableInfoReq(uint tid)
        {
            if(OfflineMode)
            {
                if(LobbyOnTableInfoSucceed==null)
                {
                    TODO("LobbyOnTableInfoSucceed");
                    return;
                }

                Proto.LobbyTable info;
                info = new Proto.LobbyTable();
                if (tid == 1)
                {
                    info.blind = 10;
                    info.buyin_min = 100;
                    info.buyin_max = 10000;
                    info.size = 9;
                    info.tid = tid;
                    Proto.SeatPlayer p11;
                    p11 = new Proto.SeatPlayer();
                    p11.SeatId = 1;
                    p11.Uid = 400030000;
                    p11.Name = "Player 1";
                    p11.Chips = 1231312313;
                    Proto.SeatPlayer p12;
                    p12 = new Proto.SeatPlayer();
                    p12.SeatId = 2;
                    p12.Uid = 400030001;
                    p12.Name = "Player 2";
                    p12.Chips = 2222222;
                    Proto.SeatPlayer p13;
                    p13 = new Proto.SeatPlayer();
                    p13.SeatId = 3;
                    p13.Uid = 400030002;
                    p13.Name = "Player 3";
                    p13.Chips = 33333333;
                    Proto.SeatPlayer p14;
                    p14 = new Proto.SeatPlayer();
                    p14.SeatId = 4;
                    p14.Uid = 400030003;
                    p14.Name = "Player 4";
                    p14.Chips = 44444444;
                    Proto.SeatPlayer p15;
                    p15 = new Proto.SeatPlayer();
                    p15.SeatId = 5;
                    p15.Uid = 400030004;
                    p15.Name = "Player 5";
                    p15.Chips = 555555;
                    Proto.SeatPlayer p16;
                    p16 = new Proto.SeatPlayer();
                    p16.SeatId = 6;
                    p16.Uid = 400030005;
                    p16.Name = "Player 6";
                    p16.Chips = 66666666;
                    Proto.SeatPlayer p17;
                    p17 = new Proto.SeatPlayer();
                    p17.SeatId = 7;
                    p17.Uid = 400030006;
                    p17.Name = "Player 7";
                    p17.Chips = 77777777;
                    Proto.SeatPlayer p18;
                    p18 = new Proto.SeatPlayer();
                    p18.SeatId = 8;
                    p18.Uid = 400030007;
                    p18.Name = "Player 8";
                    p18.Chips = 88888888;
                    Proto.SeatPlayer p19;
                    p19 = new Proto.SeatPlayer();
                    p19.SeatId = 9;
                    p19.Uid = 400030009;
                    p19.Name = "Player 9";
                    p19.Chips = 9999999;
                    // Players are listed in seat order 1 to 9. The ninth player's Uid does not
                    // continue the sequence of the others.
                    info.players = new Proto.SeatPlayer[] { p11, p12, p13, p14, p15, p16, p17, p18, p19 };
                }
                else
                {
                    info.blind = 10;
                    info.buyin_min = 100;
                    info.buyin_max = 10000;
                    info.size = 9;
                    info.tid = tid;
                    Proto.SeatPlayer p0;
                    p0 = new Proto.SeatPlayer();
                    p0.SeatId = 1;
                    p0.Uid = 400030000;
                    p0.Name = "Player 1";
                    p0.Chips = 1111111;
                    Proto.SeatPlayer p1;
                    p1 = new Proto.SeatPlayer();
                    p1.SeatId = 3;
                    p1.Uid = 400030001;
                    p1.Name = "Player 3";
                    p1.Chips = 3333333;
                    Proto.SeatPlayer p2;
                    p2 = new Proto.SeatPlayer();
                    p2.SeatId = 5;
                    p2.Uid = 400030002;
                    p2.Name = "Player 5";
                    p2.Chips = 55555555;
                    Proto.SeatPlayer p3;
                    p3 = new Proto.SeatPlayer();
                    p3.SeatId = 7;
                    p3.Uid = 400030003;
                    p3.Name = "Player 7";
                    p3.Chips = 77777777;
                    Proto.SeatPlayer p4;
                    p4 = new Proto.SeatPlayer();
                    p4.SeatId = 9;
                    p4.Uid = 400030004;
                    p4.Name = "Player 9";
                    p4.Chips = 9999999;
                    // Five players, so the sample shows a table with free even-numbered seats.
                    info.players = new Proto.SeatPlayer[]
                    {
                        p0,p1,p2,p3,p4
                    };
                }
                LobbyOnTableInfoSucceed(info);
            }
            else
            {
                net.LobbyTableInfoReq(tid);
            }
        }
        /// <summary>
        /// Offline echoes the requested table id as joined without checking that such a table
        /// exists. Online passes the two prebuilt join actions.
        /// </summary>
        public void LobbyJoinTableReq(uint tid)
        {
            if(OfflineMode)
            {
                if(LobbyOnJoinTableSucceed==null)
                {
                    TODO("LobbyJoinTableReq Offline");
                    return;
                }
                LobbyOnJoinTableSucceed(tid);
            }
            else
            {
                net.LobbyJoinTableReq(tid, gotLobbyJoinTableSucceedAction, gotLobbyJoinTableFailedAction);
            }
        }
    }
}
