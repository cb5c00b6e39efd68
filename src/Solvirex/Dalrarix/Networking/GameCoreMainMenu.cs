using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NetProto;

namespace Solvirex.Dalrarix.Networking
{
    partial class GameCore : Singleton<GameCore> , IMainMenu
    {
        // common

        System.Action<object> gotHeartBeatAckAction;
        // getting play table
        System.Action<object> gotHoldemPlayNowSucceedAction, gotDailyLotteryAction;
        // get online friends of my
        System.Action<object> gotHoldemOnlineFriendsAction;
        // online featured Players/Celebrities
        System.Action<object> gotHoldemOnlineFeaturedPlayersAction;
        // inbox - unread count
        System.Action<object> gotInboxUnreadCountAction;
        // profile - got action
        System.Action<object> gotProfileAction;
        /// <summary>
        /// Set in _initMainMenuScene. Sign-up success and failure travel together with the request.
        /// Profile update success is registered with NetCore directly.
        /// </summary>
        System.Action<object> gotSignUpWithEmailSucceedAction;
        System.Action<object> gotSignUpWithEmailFailedAction;
        System.Action<object> gotProfileUpdateSucceedAction;

        System.Action<object> gotTexasPokerStatsSucceedAction;
        System.Action<object> gotTexasPokerStatsFailedAction;

        /// <summary>
        /// Weekly tournament converters built in _initMainMenuScene and passed with each
        /// leaderboard request, one success and one failure per kind.
        /// </summary>
        System.Action<object> gotTexasPokerWeeklyTournamentListByIndividualSucceedAction;
        System.Action<object> gotTexasPokerWeeklyTournamentListByIndividualFailedAction;
        System.Action<object> gotTexasPokerWeeklyTournamentListByCountrySucceedAction;
        System.Action<object> gotTexasPokerWeeklyTournamentListByCountryFailedAction;
        System.Action<object> gotTexasPokerWeeklyTournamentListByCountryTopPlayersSucceedAction;
        System.Action<object> gotTexasPokerWeeklyTournamentListByCountryTopPlayersFailedAction;
        System.Action<object> gotLeaderboardsListByChipsSucceedAction;

        public event System.Action MainMenuOnJoinTableInProgress;
        public event System.Action MainMenuOnPlayNowSucceed;
        public event System.Action<int, string> MainMenuOnPlayNowFailed;

        public event System.Action MainMenuOnLoadProfileInProgress;
        public event System.Action<Proto.Profile> MainMenuOnLoadProfileSucceed;
        public event System.Action<uint, int> MainMenuOnDailyLottery; // balance, next_lottery_hour
        public event System.Action MainMenuOnSignUpWithEmailSucceed;
        public event System.Action<int, string> MainMenuOnSignUpWithEmailFailed;
        public event System.Action<int> MainMenuOnInboxUnreadCount;
        public event System.Action<uint[]> MainMenuOnOnlineFriends;
        public event System.Action<uint[]> MainMenuOnOnlineFeaturedPlayers;
        public event System.Action MainMenuOnProfileUpdateSucceed;

        public event System.Action<Proto.LeaderboardsWeeklyTournamentByIndividualInfo> MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed;
        public event System.Action<Proto.ErrorInfo> MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed;
        public event System.Action<Proto.LeaderboardsWeeklyTournamentByCountryInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed;
        public event System.Action<Proto.ErrorInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed;
        public event System.Action<Proto.LeaderboardsWeeklyTournamentByIndividualInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed;
        public event System.Action<Proto.ErrorInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed;
        public event System.Action<Proto.LeaderboardsByChipsInfo> MainMenuOnLeaderboardsByChipsSucceed;

        public event System.Action<Proto.JsonData> MainMenuOnNoticeSucceed;

        public event System.Action<Proto.InboxList> MainMenuOnInboxListSucceed;
        public event System.Action<Proto.InboxListDetail> MainMenuOnInboxListDetailSucceed;
        public event System.Action MainMenuOnInboxSendSucceed;
        public event System.Action<Proto.ErrorInfo> MainMenuOnInboxSendFailed;

        public event System.Action MainMenuOnAppstoreRate;

        /// <summary>
        /// In-progress is raised first, even offline. Offline success follows after two seconds.
        /// Online success comes only through gotHoldemPlayNowSucceedAction, and no failure action
        /// is passed.
        /// </summary>
        public void MainMenuPlayNow()
        {
            // join table in progress
            if (MainMenuOnJoinTableInProgress != null) MainMenuOnJoinTableInProgress();
            else TODO("MainMenuOnJoinTableInProgress");
            if (OfflineMode) StartCoroutine(_simulate_join_table());
            else net.MainMenuPlayNowReq(gotHoldemPlayNowSucceedAction);
        }

        /// <summary>
        /// Asks for the first page: offset 0, at most 20 entries. Offline waits two seconds and
        /// raises nothing.
        /// </summary>
        public void MainMenuLeaderboardsWeeklyTournamentByIndividualReq()
        {
            if(OfflineMode)
            {
                StartCoroutine(_simulate_leaderboards_chips_by_individuals());
            }
            else
            {
                NetProto.Proto.holdem_weekly_tournament_list_by_individual_req_info req = new NetProto.Proto.holdem_weekly_tournament_list_by_individual_req_info();
                req.limit = 20;
                req.offset = 0;
                net.MainMenuWeeklyTournamentListByIndividualReq(req, gotTexasPokerWeeklyTournamentListByIndividualSucceedAction, gotTexasPokerWeeklyTournamentListByIndividualFailedAction);
            }
        }

        /// <summary>
        /// Ranks countries, highlighting the player's stored country, which is sent as the enum
        /// name from Settings.Country.
        /// </summary>
        public void MainMenuLeaderboardsWeeklyTournamentByCountryReq()
        {
            if(OfflineMode)
            {
                StartCoroutine(_simulate_leaderboards_chips_by_country());
            }
            else
            {
                NetProto.Proto.holdem_weekly_tournament_list_by_country_req_info req = new NetProto.Proto.holdem_weekly_tournament_list_by_country_req_info();
                req.country = Settings.Country.ToString();
                req.limit = 20;
                req.offset = 0;
                net.MainMenuWeeklyTournamentListByCountryReq(req, gotTexasPokerWeeklyTournamentListByCountrySucceedAction, gotTexasPokerWeeklyTournamentListByCountryFailedAction);
            }
        }

        /// <summary>
        /// Uses the same request type as the country ranking, but for the given country's top
        /// players. It goes through its own Networking call and converter pair.
        /// </summary>
        public void MainMenuLeaderboardsWeeklyTournamentByCountryTopPlayersReq(CountryCodeAlpha3 country)
        {
            if(OfflineMode)
            {
                StartCoroutine(_simulate_leaderboards_chips_by_country_top_players());
            }
            else
            {
                NetProto.Proto.holdem_weekly_tournament_list_by_country_req_info req = new NetProto.Proto.holdem_weekly_tournament_list_by_country_req_info();
                req.country = country.ToString();
                req.limit = 20;
                req.offset = 0;
                net.MainMenuLeaderboardsWeeklyTournamentByCountryTopPlayersReq(req, gotTexasPokerWeeklyTournamentListByCountryTopPlayersSucceedAction, gotTexasPokerWeeklyTournamentListByCountryTopPlayersFailedAction);
            }
        }

        /// <summary>
        /// Offline returns with no event. Online asks for type 0 from offset 0, at most 20 entries,
        /// and passes no failure converter.
        /// </summary>
        public void MainMenuLeaderboardsListByChipsReq()
        {
            if (OfflineMode) return;
            NetProto.Proto.leaderboards_list_req_info info = new NetProto.Proto.leaderboards_list_req_info();
            info.type = 0;
            info.offset = 0;
            info.limit = 20;
            net.MainMenuLeaderboardsListReq(info, gotLeaderboardsListByChipsSucceedAction);
        }

        IEnumerator _simulate_leaderboards_chips_by_individuals()
        {
            yield return new WaitForSeconds(2);
        }
        IEnumerator _simulate_leaderboards_chips_by_country()
        {
            yield return new WaitForSeconds(2);
        }
        IEnumerator _simulate_leaderboards_chips_by_country_top_players()
        {
            yield return new WaitForSeconds(2);
        }

        /// <summary>
        /// Offline quick play: after two seconds, raises success or logs when nothing listens.
        /// </summary>
        IEnumerator _simulate_join_table()
        {
            yield return new WaitForSeconds(2);
            if (MainMenuOnPlayNowSucceed != null) MainMenuOnPlayNowSucceed();
            else TODO("MainMenuOnPlayNowSucceed");
        }

        /// <summary>
        /// In-progress is raised first. Offline builds a fixed guest profile. Online asks for
        /// Settings.Uid, so a login or sign-up must have stored it.
        /// </summary>
        public void MainMenuLoadProfileReq()
        {
            if (MainMenuOnLoadProfileInProgress != null) MainMenuOnLoadProfileInProgress();
            else TODO("MainMenuOnLoadProfileInProgress");
            if (OfflineMode)
            {
                Proto.Profile info;
                info = new Proto.Profile();
                info.Name = "Guest 111";
                info.Chips = 123131231;
                info.AvatarUrl = "aaa.png";
                if (MainMenuOnLoadProfileSucceed != null) MainMenuOnLoadProfileSucceed(info);
                else Error("MainMenuOnLoadProfileSucceed");
            }
            else net.MainMenuLoadProfileReq(Settings.Uid, gotProfileAction);
        }
        /// <summary>
        /// Called from _loadingOnLoginSucceed. Offline raises a fixed result of 1024 chips and 10
        /// hours, and only when subscribed.
        /// </summary>
        void mainmenuDailyLotteryReq()
        {
            if(OfflineMode)
            {
                // simulate a daily lottery
                if(MainMenuOnDailyLottery!=null)
                {
                    MainMenuOnDailyLottery(1024, 10);
                }
            }
            else
            {
                net.MainMenuDailyLotteryReq(gotDailyLotteryAction);
            }
        }

        /// <summary>
        /// Offline only logs. Online results arrive as a uid list through
        /// gotHoldemOnlineFriendsAction.
        /// </summary>
        public void MainMenuHoldemOnlineFriendsReq()
        {
            if (OfflineMode) TODO("OFFLINE MainMenuHoldemOnlineFriendsReq");
            else net.MainMenuOnlineFriendsReq(gotHoldemOnlineFriendsAction);
        }

        public void MainMenuHoldemOnlineFeaturedPlayersReq()
        {
            if (OfflineMode) TODO("OFFLINE MainMenuHoldemOnlineFeaturedPlayersReq");
            else net.MainMenuOnlineFeaturedPlayersReq(gotHoldemOnlineFeaturedPlayersAction);
        }
        /// <summary>
        /// Online, the count comes back through gotInboxUnreadCountAction.
        /// </summary>
        public void MainMenuInboxUnreadCountReq()
        {
            if (OfflineMode) TODO("OFFLINE MainMenuHoldemOnlineFeaturedPlayersReq");
            else net.MainMenuInboxUnreadCountReq(gotInboxUnreadCountAction);
        }
        /// <summary>
        /// The stored uuid is sent along with the email and password. On success,
        /// gotSignUpWithEmailSucceedAction replaces the stored uid and uuid.
        /// </summary>
        public void MainMenuSignUpWithEmailReq(string email, string password)
        {
            if (OfflineMode) TODO("MainMenuSignUpWithEmailReq");
            else net.MainMenuSignUpWithEmailReq(email, password, Settings.Uuid, gotSignUpWithEmailSucceedAction, gotSignUpWithEmailFailedAction);
        }

        /// <summary>
        /// Offline raises nothing. Online, the closure copies each entry's uid and amount into
        /// in-place slots, and an empty list gives an empty array.
        /// </summary>
        public void MainMenuInboxListReq()
        {
            if (OfflineMode)
            {
                TODO("MainMenuInboxListReq OfflineMode");
            }
            else
            {
                System.Action<object> gotInboxListSucceedAction = (object obj) =>
                {
                    if (MainMenuOnInboxListSucceed == null)
                    {
                        TODO("MainMenuOnInboxListSucceed");
                        return;
                    }
                    NetProto.Proto.inbox_list_info info = (NetProto.Proto.inbox_list_info)obj;
                    Proto.InboxList ret;
                    ret = new Proto.InboxList();
                    ret.list = new Proto.InboxListItem[info.list.Length];
                    for(int i=0;i<ret.list.Length;++i){
                        ret.list[i].uid = info.list[i].uid;
                        ret.list[i].amount = info.list[i].amount;
                    }
                    MainMenuOnInboxListSucceed(ret);
                };
                net.MainMenuInboxListReq(gotInboxListSucceedAction);
            }
        }
        /// <summary>
        /// Offline does nothing, so no event is raised.
        /// </summary>
        public void MainMenuInboxListDetailReq(uint uid)
        {
            if (OfflineMode)
            {

            }
            else
            {
                System.Action<object> gotInboxListDetailSucceedAction = (object obj) =>
                {
                    if (MainMenuOnInboxListDetailSucceed == null)
                    {
                        TODO("MainMenuOnInboxListDetailSucceed");
                        return;
                    }
                    NetProto.Proto.inbox_list_detail_info info = (NetProto.Proto.inbox_list_detail_info)obj;
                    Proto.InboxListDetail ret;
                    ret = new Proto.InboxListDetail();
                    ret.uid = info.uid;
                    int i;
                    ret.list = new Proto.InboxListDetailItem[info.list.Length];
                    for (i = 0; i < info.list.Length; ++i)
                    {
                        ret.list[i].Uid = info.list[i].uid;
                        ret.list[i].Message = info.list[i].msg;
                        // create_date is the client's UTC time when the reply is handled. It is
                        // the same for every item and is not read from the message.
                        ret.list[i].create_date = System.DateTime.UtcNow.ToString();
                    }
                    MainMenuOnInboxListDetailSucceed(ret);
                };
                net.MainMenuInboxListDetailReq(uid, gotInboxListDetailSucceedAction);
            }
        }
        /// <summary>
        /// Offline reports success at once without sending. Online passes per-call closures, and
        /// failure maps error_info to Proto.ErrorInfo.
        /// </summary>
        public void MainMenuInboxSendReq(uint uid,string msg) {
            if (OfflineMode)
            {
                if (MainMenuOnInboxSendSucceed != null) MainMenuOnInboxSendSucceed();
                else TODO("MainMenuOnInboxSendSucceed");
            }
            else
            {
                System.Action<object> gotInboxSendSucceedAction = (object obj) =>
                {
                    if (MainMenuOnInboxSendSucceed == null)
                    {
                        TODO("MainMenuOnInboxSendSucceed");
                        return;
                    }
                    MainMenuOnInboxSendSucceed();
                };
                System.Action<object> gotInboxSendFailedAction = (object obj) =>
                {
                    if (MainMenuOnInboxSendFailed == null)
                    {
                        TODO("MainMenuOnInboxSendFailed");
                        return;
                    }
                    NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                    Proto.ErrorInfo p;
                    p = new Proto.ErrorInfo();
                    p.code = info.code;
                    p.msg = info.msg;
                    MainMenuOnInboxSendFailed(p);
                };
                net.MainMenuInboxSendReq(uid,msg, gotInboxSendSucceedAction, gotInboxSendFailedAction);
            }
        }
        /// <summary>
        /// Offline raises MainMenuOnAppstoreRate at once. Online raises it when the ack arrives,
        /// and the ack's payload is ignored.
        /// </summary>
        public void MainMenuAppstoreRateReq()
        {
            if(OfflineMode)
            {
                if (MainMenuOnAppstoreRate != null) MainMenuOnAppstoreRate();
                else TODO("MainMenuOnAppstoreRate");
            }
            else
            {
                System.Action<object> gotAppstoreRateSucceed = (object obj) =>
                {
                    if(MainMenuOnAppstoreRate==null)
                    {
                        TODO("gotAppstoreRateSucceed");
                        return;
                    }
                    MainMenuOnAppstoreRate();
                };
                net.MainMenuAppstoreRateReq(gotAppstoreRateSucceed);
            }
        }
        /// <summary>
        /// The three rating answers have no offline branch and no reply handling. They always go to
        /// Networking.
        /// </summary>
        public void MainMenuAppstoreRateLikeItReq()
        {
            net.MainMenuAppstoreRateLikeItReq();
        }
        public void MainMenuAppstoreRateLaterReq()
        {
            net.MainMenuAppstoreRateLaterReq();
        }
        public void MainMenuAppstoreRateDismissReq()
        {
            net.MainMenuAppstoreDismissReq();
        }
        /// <summary>
        /// Offline reports success without touching Settings. Online stores country, nickname and
        /// status in Settings before sending, so local values change whether or not the server
        /// accepts them. Only a success action is registered.
        /// </summary>
        public void MainMenuProfileUpdate(Solvirex.Dalrarix.Networking.Proto.ProfileUpdateReqInfo info)
        {
            if (OfflineMode)
            {
                if(MainMenuOnProfileUpdateSucceed!=null)MainMenuOnProfileUpdateSucceed();
            }
            else
            {
                NetProto.Proto.profile_update2_info req = new NetProto.Proto.profile_update2_info();
                Settings.Country = info.country;
                Settings.NickName = info.nickname;
                Settings.Status = info.status;
                req.nickname = info.nickname;
                req.status = info.status;
                // The country goes on the wire as the enum name.
                req.country = info.country.ToString();
                NetProto.Singleton<NetProto.NetCore>.Instance.RegisterAction(NetProto.Api.ENetMsgId.profile_update_succeed_ack, gotProfileUpdateSucceedAction);
                NetProto.Singleton<NetProto.NetCore>.Instance.Handle.ProfileUpdate2Req(req);
            }
        }
        /// <summary>
        /// Offline returns with no event. Online, the notice arrives as JSON text and is passed on
        /// unparsed.
        /// </summary>
        public void MainMenuNoticeReq()
        {
            if (OfflineMode) return;
            else
            {
                System.Action<object> gotSucceed = (object obj) =>
                {
                    if (MainMenuOnNoticeSucceed == null)
                    {
                        TODO("MainMenuOnNoticeSucceed");
                        return;
                    }
                    NetProto.Proto.json_data info = (NetProto.Proto.json_data)obj;
                    Proto.JsonData result;
                    result = new Proto.JsonData();
                    result.data = info.data;
                    MainMenuOnNoticeSucceed(result);
                };
                net.MainMenuNoticeReq(gotSucceed);
            }
        }

        /// <summary>
        /// Called once from Init. These actions are reused by every request that passes them, so
        /// they must exist before the first request.
        /// </summary>
        void _initMainMenuScene()
        {
            // The play-now payload is ignored; only success is signalled.
            gotHoldemPlayNowSucceedAction = (object obj) =>
            {
                if (MainMenuOnPlayNowSucceed != null) MainMenuOnPlayNowSucceed();
                else Error("MainMenuOnPlayNowSucceed == null");
            };

            // Forwards chips and next_hours from daily_lottery_info as the balance and
            // next-lottery-hour arguments.
            gotDailyLotteryAction = (object obj) =>
            {
                if(MainMenuOnDailyLottery!=null)
                {
                    NetProto.Proto.daily_lottery_info info = (NetProto.Proto.daily_lottery_info)obj;
                    MainMenuOnDailyLottery(info.chips, info.next_hours);
                }
                else Error("MainMenuOnDailyLottery == null");
            };

            // Friends and featured players both use uids_list_info, and the uid array is passed on
            // as is, not copied.
            gotHoldemOnlineFriendsAction = (object obj) =>
            {
                if (MainMenuOnOnlineFriends != null)
                {
                    NetProto.Proto.uids_list_info info = (NetProto.Proto.uids_list_info)obj;
                    MainMenuOnOnlineFriends(info.list);
                }
                else Error("MainMenuOnOnlineFriends");
            };

            gotHoldemOnlineFeaturedPlayersAction = (object obj) =>
            {
                if (MainMenuOnOnlineFeaturedPlayers != null)
                {
                    NetProto.Proto.uids_list_info info = (NetProto.Proto.uids_list_info)obj;
                    MainMenuOnOnlineFeaturedPlayers(info.list);
                }
                else Error("MainMenuOnOnlineFeaturedPlayers");
            };

            // The unread count is read from the id field of auto_id.
            gotInboxUnreadCountAction = (object obj) =>
            {
                if(MainMenuOnInboxUnreadCount!=null)
                {
                    NetProto.Proto.auto_id info = (NetProto.Proto.auto_id)obj;
                    MainMenuOnInboxUnreadCount(info.id);
                }
                else Error("MainMenuOnInboxUnreadCount");
            };
            // The avatar URL uses APIServer and the profile uid twice. For uid 42 it is APIServer
            // + "/profiles/42/avatar/s/42". The country string becomes the enum through Locale.
            gotProfileAction = (object obj) =>
            {
                if (MainMenuOnLoadProfileSucceed != null)
                {
                    NetProto.Proto.holdem_user_profile info = (NetProto.Proto.holdem_user_profile)obj;
                    Proto.Profile result;
                    result = new Proto.Profile();
                    result.Uid = info.uid;
                    result.Name = info.nickname;
                    result.Chips = info.chips;
                    result.AvatarUrl = APIServer+"/profiles/"+result.Uid+"/avatar/s/"+result.Uid;
                    result.Country = Locale.StringToCountryCodeAlpha3(info.country);
                    result.CountryOffset = info.country_offset;
                    MainMenuOnLoadProfileSucceed(result);
                }
                else Error("MainMenuOnLoadProfileSucceed");
            };
            // Stores the new uid and uuid and marks EMAIL as the login method before raising, so
            // Settings is updated even with no subscriber.
            gotSignUpWithEmailSucceedAction = (object obj) =>
            {
                NetProto.Proto.holdem_signup_with_email_succeed_info info = (NetProto.Proto.holdem_signup_with_email_succeed_info)obj;
                Settings.Uid = info.uid;
                Settings.Uuid = info.uuid;
                Settings.LoginMethod = (int)Proto.LoginMethods.EMAIL;
                if (MainMenuOnSignUpWithEmailSucceed != null) MainMenuOnSignUpWithEmailSucceed();
                else Error("MainMenuOnSignUpWithEmailSucceed");
            };
            // Passes the error code and message as two arguments instead of wrapping them in
            // Proto.ErrorInfo.
            gotSignUpWithEmailFailedAction = (object info) =>
            {
                if (MainMenuOnSignUpWithEmailFailed != null)
                {
                    NetProto.Proto.error_info rep = (NetProto.Proto.error_info)info;
                    MainMenuOnSignUpWithEmailFailed(rep.code, rep.msg);
                }
                else Error("MainMenuOnSignUpWithEmailFailed");
            };
            gotProfileUpdateSucceedAction = (object obj) =>
            {
                if (MainMenuOnProfileUpdateSucceed != null) MainMenuOnProfileUpdateSucceed();
                else Error("MainMenuOnProfileUpdateSucceed");
            };

            // Copies the remaining time, the player's own rank, offset and won chips, then each
            // list entry in order. myinfo and list slots are written in place, which relies on
            // value types.
            gotTexasPokerWeeklyTournamentListByIndividualSucceedAction = (object obj) =>
            {
                if (MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed != null)
                {
                    NetProto.Proto.holdem_weekly_tournament_list_by_individual_info info = (NetProto.Proto.holdem_weekly_tournament_list_by_individual_info)obj;
                    Proto.LeaderboardsWeeklyTournamentByIndividualInfo ret;
                    ret = new Proto.LeaderboardsWeeklyTournamentByIndividualInfo();
                    ret.RemainingTime = info.remaining_time;
                    ret.myinfo.rank = info.my_rank;
                    ret.myinfo.offset = info.my_offset;
                    ret.myinfo.won_chips = info.my_chips;
                    ret.list = new Proto.LeaderboardsWeeklyTournamentByIndividualItem[info.list.Length];
                    for (int i = 0; i < info.list.Length; ++i)
                    {
                        ret.list[i].uid = info.list[i].uid;
                        ret.list[i].name = info.list[i].name;
                        ret.list[i].status = info.list[i].status;
                        ret.list[i].country = Locale.StringToCountryCodeAlpha3(info.list[i].country);
                        ret.list[i].rank = info.list[i].rank;
                        ret.list[i].won_chips = info.list[i].chips;
                        ret.list[i].offset = info.list[i].offset;
                    }
                    MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed(ret);
                }
                else TODO("MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed");
            };
            gotTexasPokerWeeklyTournamentListByIndividualFailedAction = (object obj) =>
            {
                if (MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed != null)
                {
                    NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                    Proto.ErrorInfo ret;
                    ret = new Proto.ErrorInfo();
                    ret.code = info.code;
                    ret.msg = info.msg;
                    MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed(ret);
                }
                else TODO("MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed");
            };
            // The player's own country comes from Settings, not from the reply. Only its chips and
            // rank come from the message.
            gotTexasPokerWeeklyTournamentListByCountrySucceedAction = (object obj) =>
            {
                if (MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed != null)
                {
                    NetProto.Proto.holdem_weekly_tournament_list_by_country_info info = (NetProto.Proto.holdem_weekly_tournament_list_by_country_info)obj;
                    Proto.LeaderboardsWeeklyTournamentByCountryInfo ret;
                    ret = new Proto.LeaderboardsWeeklyTournamentByCountryInfo();
                    ret.RemainingTime = info.remaining_time;
                    ret.myinfo.country = Settings.Country;
                    ret.myinfo.won_chips = info.my_country_chips;
                    ret.myinfo.rank = info.my_country_rank;
                    ret.list = new Proto.LeaderboardsWeeklyTournamentByCountryItem[info.list.Length];
                    for(int i=0;i<info.list.Length;++i)
                    {
                        ret.list[i].country = Locale.StringToCountryCodeAlpha3(info.list[i].country);
                        // rank and offset are narrowed to byte and sbyte. In an unchecked context,
                        // a rank of 300 becomes 44 and an offset of 200 becomes -56.
                        ret.list[i].rank = (byte)info.list[i].rank;
                        ret.list[i].offset = (sbyte)info.list[i].offset;
                        ret.list[i].won_chips = info.list[i].chips;
                    }
                    MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed(ret);
                }
                else TODO("MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed");
            };
            gotTexasPokerWeeklyTournamentListByCountryFailedAction = (object obj) =>
            {
                if(MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed!=null)
                {
                    NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                    Proto.ErrorInfo ret;
                    ret = new Proto.ErrorInfo();
                    ret.code = info.code;
                    ret.msg = info.msg;
                    MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed(ret);
                }
                else TODO("MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed");
            };

            // Reuses the individual leaderboard type but fills only list, so RemainingTime and
            // myinfo keep their default values.
            gotTexasPokerWeeklyTournamentListByCountryTopPlayersSucceedAction = (object obj) =>
            {
                if (MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed != null)
                {
                    NetProto.Proto.holdem_weekly_tournament_list_players_info info = (NetProto.Proto.holdem_weekly_tournament_list_players_info)obj;
                    Proto.LeaderboardsWeeklyTournamentByIndividualInfo ret;
                    ret = new Proto.LeaderboardsWeeklyTournamentByIndividualInfo();
                    ret.list = new Proto.LeaderboardsWeeklyTournamentByIndividualItem[info.list.Length];
                    for (int i = 0; i < info.list.Length; ++i)
                    {
                        ret.list[i].uid = info.list[i].uid;
                        ret.list[i].name = info.list[i].name;
                        ret.list[i].status = info.list[i].status;
                        ret.list[i].country = Locale.StringToCountryCodeAlpha3(info.list[i].country);
                        ret.list[i].rank = info.list[i].rank;
                        ret.list[i].won_chips = info.list[i].chips;
                        ret.list[i].offset = info.list[i].offset;
                    }
                    MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed(ret);
                }
                else TODO("MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed");
            };
            gotTexasPokerWeeklyTournamentListByCountryTopPlayersFailedAction = (object obj) =>
            {
                if (MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed != null)
                {
                    NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                    Proto.ErrorInfo ret;
                    ret = new Proto.ErrorInfo();
                    ret.code = info.code;
                    ret.msg = info.msg;
                    MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed(ret);
                }
                else TODO("MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed");
            };

            // Converts the chips leaderboard: the player's own chips, offset and rank, then uid,
            // name, chips, status, offset and rank for each entry in order.
            gotLeaderboardsListByChipsSucceedAction = (object obj) =>
            {
                if(MainMenuOnLeaderboardsByChipsSucceed==null)
                {
                    TODO("MainMenuOnLeaderboardsByChipsSucceed");
                    return;
                }
                NetProto.Proto.holdem_leaderboards_list_by_chips_info info = (NetProto.Proto.holdem_leaderboards_list_by_chips_info)obj;
                Proto.LeaderboardsByChipsInfo pinfo = new Proto.LeaderboardsByChipsInfo();
                pinfo.myinfo.chips = info.myinfo.chips;
                pinfo.myinfo.offset = info.myinfo.offset;
                pinfo.myinfo.rank = info.myinfo.rank;
                pinfo.list = new Proto.LeaderboardsByChipsItem[info.list.Length];
                for(int i=0;i<info.list.Length;++i)
                {
                    pinfo.list[i].uid = info.list[i].uid;
                    pinfo.list[i].name = info.list[i].name;
                    pinfo.list[i].chips = info.list[i].chips;
                    pinfo.list[i].status = info.list[i].status;
                    pinfo.list[i].offset = info.list[i].offset;
                    pinfo.list[i].rank = info.list[i].rank;
                }
                MainMenuOnLeaderboardsByChipsSucceed(pinfo);
            };
        }
    }
}
