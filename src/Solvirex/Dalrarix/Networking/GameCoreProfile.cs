/*
 * Handles actions on another player's profile: report, block, unblock, friend requests, fetching
 * the profile and poker statistics, public comments and honors. In offline mode each request is
 * skipped or only logged, except report abuse, which fakes success. Unblock converters are built
 * once in _initProfileScene, report and block converters are rebuilt into fields on each call, and
 * the rest are closures made per call. Friend request outcomes are pushed messages decoded in the
 * room part, which raise ProfileOnFriendRequest, ProfileOnAddFriendSucceed and
 * ProfileOnAddFriendFailed.
 */
using UnityEngine;

namespace Solvirex.Dalrarix.Networking
{
    partial class GameCore : Singleton<GameCore> , IProfile
    {
        /// <summary>
        /// Report and block fields are reassigned by every request. The two unblock fields are set
        /// once in _initProfileScene.
        /// </summary>
        System.Action<object> gotProfileReportAbuseSucceedAction;
        System.Action<object> gotProfileUnblockSucceedAction;
        System.Action<object> gotProfileUnblockFailedAction;
        System.Action<object> gotProfileBlockSucceedAction;
        System.Action<object> gotProfileBlockFailedAction;

        public event System.Action<uint> ProfileOnReportAbuseSucceed;
        public event System.Action<uint> ProfileOnBlockSucceed;
        public event System.Action<Proto.ErrorInfo> ProfileOnBlockFailed;
        public event System.Action<uint> ProfileOnUnblockSucceed;
        public event System.Action<Proto.ErrorInfo> ProfileOnUnblockFailed;
        public event System.Action<Proto.Profile> ProfileOnGetProfileSucceed;
        public event System.Action<Proto.TexasPokerStats> ProfileOnTexasPokerStatsSucceed;
        public event System.Action<Proto.ErrorInfo> ProfileOnTexasPokerStatsFailed;
        public event System.Action<Proto.FriendRequestInfo> ProfileOnFriendRequest;
        public event System.Action<Proto.FriendRequestInfo> ProfileOnAddFriendSucceed;
        public event System.Action<Proto.FriendRequestInfo> ProfileOnAddFriendFailed;
        public event System.Action<Proto.ProfileCommentItem> ProfileOnFacebookPublicCommentPostSucceed;
        public event System.Action<Proto.ProfileFacebookPublicCommentsInfo> ProfileOnFacebookPublicCommentsSucceed;
        public event System.Action<Proto.ProfileHonorInfo> ProfileOnHonorsSucceed;

        void _initProfileScene()
        {
            // Casts to user_id, as the profile_unblock_succeed_ack decoder returns, and passes the
            // uid on. With no subscriber it logs an error.
            gotProfileUnblockSucceedAction = (object obj) =>
            {
                if(ProfileOnUnblockSucceed==null)
                {
                    Error("ProfileOnUnblockSucceed");
                    return;
                }
                NetProto.Proto.user_id info = (NetProto.Proto.user_id)obj;
                ProfileOnUnblockSucceed(info.uid);
            };
            // Maps error_info, as returned by the profile_unblock_failed_ack decoder, into
            // Proto.ErrorInfo.
            gotProfileUnblockFailedAction = (object obj) =>
            {
                if(ProfileOnUnblockFailed==null)
                {
                    Error("ProfileOnUnblockFailed");
                    return;
                }
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                Proto.ErrorInfo p;
                p = new Proto.ErrorInfo();
                p.code = info.code;
                p.msg = info.msg;
                ProfileOnUnblockFailed(p);
            };
       }

        /// <summary>
        /// Offline echoes the given uid as reported. Online, the converter raises the uid carried
        /// in the user_id reply.
        /// </summary>
        public void ProfileReportAbuseReq(uint uid)
        {
            if(OfflineMode)
            {
                if (ProfileOnReportAbuseSucceed != null) ProfileOnReportAbuseSucceed(uid);
                else Error("ProfileOnReportAbuseSucceed");
                return;
            }
            gotProfileReportAbuseSucceedAction = (object obj) =>
            {
                if (ProfileOnReportAbuseSucceed == null)
                {
                    Error("ProfileOnReportAbuseSucceed");
                    return;
                }
                NetProto.Proto.user_id info = (NetProto.Proto.user_id)obj;
                ProfileOnReportAbuseSucceed(info.uid);
            };
            net.ProfileReportAbuseReq(uid, gotProfileReportAbuseSucceedAction);
        }
        /// <summary>
        /// Offline returns with no event, so offline callers never see an outcome. Online builds
        /// fresh success and failure converters for each call.
        /// </summary>
        public void ProfileBlockReq(uint uid)
        {
            if(OfflineMode)
            {
                // nop
                return;
            }
            gotProfileBlockSucceedAction = (object obj) =>
            {
                if(ProfileOnBlockSucceed==null)
                {
                    Error("ProfileOnBlockSucceed");
                    return;
                }
                NetProto.Proto.user_id info = (NetProto.Proto.user_id)obj;
                ProfileOnBlockSucceed(info.uid);
            };
            gotProfileBlockFailedAction = (object obj) =>
            {
                if(ProfileOnBlockFailed==null)
                {
                    Error("ProfileOnBlockFailed");
                    return;
                }
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                Proto.ErrorInfo p;
                p = new Proto.ErrorInfo();
                p.code = info.code;
                p.msg = info.msg;
                ProfileOnBlockFailed(p);
            };
            net.ProfileBlockReq(uid, gotProfileBlockSucceedAction, gotProfileBlockFailedAction);
        }

        /// <summary>
        /// Offline returns with no event. Online uses the converters built in _initProfileScene.
        /// </summary>
        public void ProfileUnblockReq(uint uid)
        {
            if(OfflineMode)
            {
                return;
            }
            net.ProfileUnblockReq(uid, gotProfileUnblockSucceedAction, gotProfileUnblockFailedAction);
        }
        /// <summary>
        /// Accept, reject and add send only the uid, with no callback. Offline they only log.
        /// </summary>
        public void ProfileFriendRequestAccept(uint uid)
        {
            if(OfflineMode)
            {
                TODO("ProfileFriendRequestAccept Offline");
            }
            else
            {
                net.ProfileFriendRequestAcceptReq(uid);
            }
        }
        public void ProfileFriendRequestReject(uint uid)
        {
            if(OfflineMode)
            {
                TODO("ProfileFriendRequestReject Offline");
            }
            else
            {
                net.ProfileFriendRequestRejectReq(uid);
            }
        }
        public void ProfileFriendAddReq(uint uid)
        {
            if(OfflineMode)
            {
                TODO("ProfileFriendAddReq Offline");
            }
            else
            {
                net.ProfileFriendAddReq(uid);
            }
        }

        /// <summary>
        /// Offline only logs. The closure returns quietly when nothing is subscribed, without a
        /// log.
        /// </summary>
        public void ProfileGetReq(uint uid)
        {
            if(OfflineMode)
            {
                TODO("ProfileGetReq Offline");
            }
            else
            {
                System.Action<object> gotProfileGet2SucceedAction = (object obj) =>
                {
                    if (ProfileOnGetProfileSucceed == null) return;
                    NetProto.Proto.profile_info info = (NetProto.Proto.profile_info)obj;
                    Proto.Profile p;
                    p = new Proto.Profile();
                    p.Uid = info.uid;
                    p.Name = info.name;
                    p.Status = info.status;
                    p.Country = Locale.StringToCountryCodeAlpha3(info.country);
                    // The last path segment is the local player's Settings.Uid. With info.uid 7
                    // and local uid 42, the link ends "/profiles/7/avatar/s/42".
                    p.AvatarUrl = APIServer + "/profiles/" + info.uid + "/avatar/s/" + Settings.Uid;
                    p.Chips = info.chips;
                    p.TournamentHeadDress = info.tournament_headdress;
                    ProfileOnGetProfileSucceed(p);
                };
                net.ProfileGetReq(uid, gotProfileGet2SucceedAction);
            }
        }
        /// <summary>
        /// Offline returns with no event. Online passes per-call success and failure closures.
        /// </summary>
        public void ProfileTexasPokerStatsReq(uint uid)
        {
            if(OfflineMode)
            {
                return;
            }
            System.Action<object> gotProfileTexasPokerStatsSucceedAction = (object obj) =>
            {
                if(ProfileOnTexasPokerStatsSucceed==null)
                {
                    TODO("ProfileOnTexasPokerStatsSucceed");
                    return;
                }
                NetProto.Proto.texaspoker_stats_info info = (NetProto.Proto.texaspoker_stats_info)obj;
                Proto.TexasPokerStats p;
                p = new Proto.TexasPokerStats();
                p.uid = info.uid;
                p.Rank = info.rank;
                p.Offset = info.offset;
                p.Chips = info.chips;
                p.WeeklyEarnings = info.weekly_earnings;
                p.HandsPlayed = info.hands_played;
                p.HandsWon = info.hands_won;
                p.HandsWonPercentage = info.hands_won_pencentage;
                // The best hand type becomes a display name through Proto.HandNameString. The
                // cards are copied one by one, and an empty card list gives an empty array.
                p.BestHandName = Proto.HandNameString(info.best_hand_type);
                p.BestHand = new int[info.best_hand_cards.Length];
                if(info.best_hand_cards.Length>0)
                    for(int i=0;i<info.best_hand_cards.Length;++i)
                    {
                        p.BestHand[i] = info.best_hand_cards[i];
                    }
                p.BestHandGameId = info.best_hand_game_id;
                p.BiggestEarning = info.biggest_earnings;
                p.BiggestEarningGameId = info.biggest_earnings_game_id;
                p.CashGameSitNGoPercentage = info.cash_game_sit_n_go_pencentage;
                ProfileOnTexasPokerStatsSucceed(p);
            };
            System.Action<object> gotProfileTexasPokerStatsFailedAction = (object obj) =>
            {
                if(ProfileOnTexasPokerStatsFailed==null)
                {
                    TODO("ProfileOnTexasPokerStatsFailed");
                    return;
                }
                NetProto.Proto.error_info info = (NetProto.Proto.error_info)obj;
                Proto.ErrorInfo p;
                p = new Proto.ErrorInfo();
                p.code = info.code;
                p.msg = info.msg;
                ProfileOnTexasPokerStatsFailed(p);
            };
            net.ProfileTexasPokerStatsReq(uid, gotProfileTexasPokerStatsSucceedAction, gotProfileTexasPokerStatsFailedAction);
        }
        /// <summary>
        /// Offline returns with no event. The closure copies each comment's sender, date and text;
        /// the date comes from the message.
        /// </summary>
        public void ProfileFacebookPublicCommentsReq(uint uid)
        {
            if(OfflineMode)
            {
                return;
            }
            System.Action<object> gotProfileFacebookPublicCommentsSucceedAction = (object obj) =>
            {
                if(ProfileOnFacebookPublicCommentsSucceed==null)
                {
                    TODO("gotProfileFacebookPublicCommentsSucceedAction");
                    return;
                }
                NetProto.Proto.profile_facebook_public_comments_info info = (NetProto.Proto.profile_facebook_public_comments_info)obj;
                Proto.ProfileFacebookPublicCommentsInfo r;
                r = new Proto.ProfileFacebookPublicCommentsInfo();
                r.uid = info.uid;
                r.list = new Proto.ProfileCommentItem[info.list.Length];
                for(int i=0;i<info.list.Length;++i)
                {
                    r.list[i].uid = info.list[i].from_uid;
                    r.list[i].create_date = info.list[i].create_date;
                    r.list[i].txt = info.list[i].msg;
                }
                ProfileOnFacebookPublicCommentsSucceed(r);
            };
            net.ProfileFacebookPublicCommentsReq(uid, gotProfileFacebookPublicCommentsSucceedAction);
        }
        /// <summary>
        /// The returned comment's date is the client's local short date when the reply is handled,
        /// not a value from the server.
        /// </summary>
        public void ProfileFacebookPublicCommentPostReq(uint uid,string msg)
        {
            if(OfflineMode)
            {
                return;
            }
            System.Action<object> gotProfileFacebookPublicCommentsPostSucceedAction = (object obj) =>
            {
                if(ProfileOnFacebookPublicCommentPostSucceed==null)
                {
                    TODO("gotProfileFacebookPublicCommentsPostSucceedAction");
                    return;
                }
                NetProto.Proto.uid_string info = (NetProto.Proto.uid_string)obj;
                Proto.ProfileCommentItem c;
                c = new Proto.ProfileCommentItem();
                c.uid = info.uid;
                c.txt = info.txt;
                c.create_date = System.DateTime.Now.ToShortDateString();
                ProfileOnFacebookPublicCommentPostSucceed(c);
            };
            net.ProfileFacebookPublicCommentPostReq(uid, msg, gotProfileFacebookPublicCommentsPostSucceedAction);
        }
        /// <summary>
        /// Offline returns with no event. The closure copies each honor's name, acquisition date,
        /// short description and image URL, in order.
        /// </summary>
        public void ProfileHonorsReq(uint uid)
        {
            if(OfflineMode)
            {
                return;
            }
            System.Action<object> gotProfileHonorsSucceedAction = (object obj) =>
            {
                if(ProfileOnHonorsSucceed==null)
                {
                    TODO("gotProfileHonorsSucceedAction");
                    return;
                }
                NetProto.Proto.profile_honor_info info = (NetProto.Proto.profile_honor_info)obj;
                Proto.ProfileHonorInfo r;
                r = new Proto.ProfileHonorInfo();
                r.uid = info.uid;
                r.list = new Proto.ProfileHonorItem[info.list.Length];
                for(int i=0;i<info.list.Length;++i)
                {
                    r.list[i].name = info.list[i].name;
                    r.list[i].date_of_acquisition = info.list[i].date_of_acquisition;
                    r.list[i].short_desc = info.list[i].short_desc;
                    r.list[i].image_url = info.list[i].image_url;
                }
                ProfileOnHonorsSucceed(r);
            };
            net.ProfileHonorsReq(uid, gotProfileHonorsSucceedAction);
        }
    }
}
