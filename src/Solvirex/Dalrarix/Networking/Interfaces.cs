/*
 * Declares contracts between screens and the networking layer, one interface per area: loading and
 * login, main menu, lobby, profile, table play and in-app purchase. Each interface pairs void
 * request methods with events, so results come back through events rather than return values.
 * Attaching handlers before calling a request covers both a raise during the call and a later one.
 * Failures arrive either as an int with a string or as a Proto.ErrorInfo, and many requests
 * declare only a success event. Tables, users and seats are addressed by tid, uid and sid
 * arguments.
 */
using System;

namespace Solvirex.Dalrarix.Networking
{
    /// <summary>
    /// Internal, so only code in the same assembly can implement or subscribe to it. The event
    /// payload is a RemoteController.SwipeDirection value.
    /// </summary>
    internal interface ISwipeEvent
    {
        event Action<RemoteController.SwipeDirection> OnSwipe;
    }

    public interface ILoading
    {
        event Action LoadingOnLoadingStart;
        event Action LoadingOnLoadingSucceed;
        /// <summary>
        /// Loading and login failures both arrive as an unnamed (int, string) pair, so handlers
        /// depend on argument order alone. The success events carry no data.
        /// </summary>
        event Action<int, string> LoadingOnLoadingFailed;
        event Action LoadingOnLoginSucceed;
        event Action<int, string> LoadingOnLoginFailed;

        void LoadingLogin(Proto.LoginMethods method);
        void ServerStatusCheck();
    }

    public interface IMainMenu
    {
        event Action MainMenuOnJoinTableInProgress;

        event Action MainMenuOnPlayNowSucceed;
        event Action<int, string> MainMenuOnPlayNowFailed;

        event Action MainMenuOnLoadProfileInProgress;
        event Action<Proto.Profile> MainMenuOnLoadProfileSucceed;

        event Action<uint, int> MainMenuOnDailyLottery;

        event Action MainMenuOnSignUpWithEmailSucceed;
        event Action<int, string> MainMenuOnSignUpWithEmailFailed;

        event Action<int> MainMenuOnInboxUnreadCount;

        event Action<uint[]> MainMenuOnOnlineFriends;

        event Action<uint[]> MainMenuOnOnlineFeaturedPlayers;

        event Action MainMenuOnProfileUpdateSucceed;

        event Action<Proto.LeaderboardsWeeklyTournamentByIndividualInfo> MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed;
        event Action<Proto.ErrorInfo> MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed;

        event Action<Proto.LeaderboardsWeeklyTournamentByCountryInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed;
        event Action<Proto.ErrorInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed;

        /// <summary>
        /// The country top-players success event reuses the by-individual payload type, so one
        /// handler method can serve both lists.
        /// </summary>
        event Action<Proto.LeaderboardsWeeklyTournamentByIndividualInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed;
        event Action<Proto.ErrorInfo> MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed;

        /// <summary>
        /// The by-chips leaderboard, notice, inbox list, inbox detail and rating events have no
        /// failure counterpart, so those requests report only success through this interface.
        /// </summary>
        event Action<Proto.LeaderboardsByChipsInfo> MainMenuOnLeaderboardsByChipsSucceed;

        event Action<Proto.JsonData> MainMenuOnNoticeSucceed;

        event Action<Proto.InboxList> MainMenuOnInboxListSucceed;

        event Action<Proto.InboxListDetail> MainMenuOnInboxListDetailSucceed;

        event Action MainMenuOnInboxSendSucceed;
        event Action<Proto.ErrorInfo> MainMenuOnInboxSendFailed;

        event Action MainMenuOnAppstoreRate;

        void MainMenuPlayNow();

        void MainMenuLoadProfileReq();

        void MainMenuHoldemOnlineFriendsReq();

        void MainMenuHoldemOnlineFeaturedPlayersReq();

        void MainMenuInboxUnreadCountReq();

        void MainMenuInboxListReq();

        void MainMenuInboxListDetailReq(uint uid);

        void MainMenuInboxSendReq(uint uid, string msg);

        void MainMenuSignUpWithEmailReq(string email, string password);

        void MainMenuProfileUpdate(Proto.ProfileUpdateReqInfo info);

        void MainMenuLeaderboardsWeeklyTournamentByIndividualReq();

        void MainMenuLeaderboardsWeeklyTournamentByCountryReq();

        /// <summary>
        /// Unlike its two weekly-tournament neighbours, this request takes a parameter: a
        /// CountryCodeAlpha3 value.
        /// </summary>
        void MainMenuLeaderboardsWeeklyTournamentByCountryTopPlayersReq(CountryCodeAlpha3 country);

        void MainMenuLeaderboardsListByChipsReq();

        void MainMenuNoticeReq();

        /// <summary>
        /// There are four rating calls, but the only rating event is MainMenuOnAppstoreRate, and it
        /// carries no data.
        /// </summary>
        void MainMenuAppstoreRateReq();
        void MainMenuAppstoreRateLikeItReq();
        void MainMenuAppstoreRateLaterReq();
        void MainMenuAppstoreRateDismissReq();
    }

    public interface ILobby
    {
        event Action<Proto.LobbyCategoriesInfo> LobbyOnCategoriesSucceed;
        event Action<Proto.ErrorInfo> LobbyOnCategoriesFailed;

        event Action<Proto.LobbyTable> LobbyOnTableInfoSucceed;
        event Action<Proto.ErrorInfo> LobbyOnTableInfoFailed;

        /// <summary>
        /// A successful join hands back one uint, and a failed one a Proto.ErrorInfo.
        /// LobbyJoinTableReq also takes the table as a uint tid.
        /// </summary>
        event Action<uint> LobbyOnJoinTableSucceed;
        event Action<Proto.ErrorInfo> LobbyOnJoinTableFailed;

        void LobbyCategoriesReq();

        void LobbyTableInfoReq(uint tid);

        void LobbyJoinTableReq(uint tid);
    }

    public interface IProfile
    {
        event Action<uint> ProfileOnReportAbuseSucceed;

        event Action<uint> ProfileOnBlockSucceed;
        event Action<Proto.ErrorInfo> ProfileOnBlockFailed;

        event Action<uint> ProfileOnUnblockSucceed;
        event Action<Proto.ErrorInfo> ProfileOnUnblockFailed;

        /// <summary>
        /// The same Proto.FriendRequestInfo type serves an incoming request, a successful add and a
        /// failed add. A handler attached to more than one of these events cannot tell them apart
        /// by payload type.
        /// </summary>
        event Action<Proto.FriendRequestInfo> ProfileOnFriendRequest;
        event Action<Proto.FriendRequestInfo> ProfileOnAddFriendSucceed;
        event Action<Proto.FriendRequestInfo> ProfileOnAddFriendFailed;

        event Action<Proto.Profile> ProfileOnGetProfileSucceed;

        event Action<Proto.TexasPokerStats> ProfileOnTexasPokerStatsSucceed;
        event Action<Proto.ErrorInfo> ProfileOnTexasPokerStatsFailed;

        event Action<Proto.ProfileCommentItem> ProfileOnFacebookPublicCommentPostSucceed;

        event Action<Proto.ProfileFacebookPublicCommentsInfo> ProfileOnFacebookPublicCommentsSucceed;

        event Action<Proto.ProfileHonorInfo> ProfileOnHonorsSucceed;

        void ProfileReportAbuseReq(uint uid);
        void ProfileBlockReq(uint uid);
        void ProfileUnblockReq(uint uid);

        /// <summary>
        /// Accept and reject take the other user's uid, and this interface declares no result event
        /// for either.
        /// </summary>
        void ProfileFriendRequestAccept(uint uid);
        void ProfileFriendRequestReject(uint uid);

        void ProfileFriendAddReq(uint uid);
        void ProfileGetReq(uint uid);
        void ProfileTexasPokerStatsReq(uint uid);

        void ProfileFacebookPublicCommentsReq(uint uid);

        void ProfileFacebookPublicCommentPostReq(uint uid, string msg);

        void ProfileHonorsReq(uint uid);


    }

    public interface IRoom
    {
        event Action<Proto.FlopInfo> RoomOnDeckFlopWithCards;

        event Action<Proto.TurnInfo> RoomOnDeckTurnWithCard;
        event Action<Proto.RiverInfo> RoomOnDeckRiverWithCard;
        event Action<Proto.SeatInfo> RoomOnSeatInfo;
        /// <summary>
        /// Many table events pass unnamed tuples such as (uint, int, int) or (uint, int, int,
        /// string). The argument order set by whatever raises them is the only contract, and every
        /// handler must read it the same way.
        /// </summary>
        event Action<uint, int, int> RoomOnSeatPreflopWithCards;
        event Action<uint, int> RoomOnSeatPreflopWithoutCards;
        event Action<uint, int, int, string> RoomOnSeatTextChat;
        event Action<uint, int, int, uint> RoomOnSeatSendChips;
        event Action<Proto.SendGiftInfo> RoomOnSeatSendGift;
        event Action<uint, int> RoomOnSeatLeave;

        event Action<uint, int, int, int> RoomOnSeatShowHand;
        event Action<uint, int> RoomOnSeatCheck;
        event Action<Proto.SeatChipsBetInfo> RoomOnSeatCall;
        event Action<Proto.SeatChipsBetInfo> RoomOnSeatRaise;
        event Action<Proto.SeatChipsBetInfo> RoomOnSeatBet;
        event Action<Proto.SeatChipsBetInfo> RoomOnSeatAllIn;
        event Action<uint, int> RoomOnSeatFold;

        event Action<uint, int> RoomOnTableActiveSeat;
        event Action<Proto.SeatActionReqInfo> RoomOnTableSeatActionReq;
        event Action<uint> RoomOnTableHandEnd;
        event Action<Proto.BuyInInfo> RoomOnTableBuyIn;

        event Action<Proto.VisitorInfo> RoomOnVisitorMode;
        event Action<Proto.Winner> RoomOnWinner;

        event Action<uint, uint> RoomOnProfileLike;

        event Action<Proto.HandStartInfo> RoomOnTableHandStart;

        event Action<uint, int> RoomOnSitDown;

        event Action<uint> RoomOnNotificationWaitForNextHand;
        event Action<uint> RoomOnNotificationWaitForOthers;
        event Action<uint> RoomOnNotificationNoChips;

        /// <summary>
        /// The history item mixes four types (uint, int, string, ulong), so the compiler catches a
        /// handler that swaps the string or ulong but not one that swaps the uint and int.
        /// </summary>
        event Action<uint, int, string, ulong> RoomOnHandHistoryNewItem;
        event Action<Proto.EmojiInfo> RoomOnShowEmojiWithSeat;

        void RoomSyncTable(uint tid);
        void RoomCheck(uint tid);
        void RoomCall(uint tid);
        void RoomFold(uint tid);
        void RoomAllIn(uint tid);
        /// <summary>
        /// Bet and buy-in amounts are ulong, while RoomSendChips takes a uint. A transfer above
        /// 4294967295 chips therefore cannot be expressed through RoomSendChips.
        /// </summary>
        void RoomBet(uint tid, ulong amount);
        void RoomLeave(uint tid);

        void RoomStandUp(uint tid);
        void RoomSendChips(uint tid, int sid, uint chips);
        void RoomBuyIn(uint tid, ulong amount);
        void RoomSitDown(uint tid, int sid);

        void RoomProfileLike(uint tid, uint uid);

        void RoomGiftFoodListReq(uint tid);
        void RoomGiftDrinkListReq(uint tid);
        void RoomGiftEmojiListReq(uint tid);
        void RoomTextChat(uint tid, string txt);
        /// <summary>
        /// The gift is chosen by two separate ints, a type and an id, alongside the seat sid.
        /// </summary>
        void RoomBuyGiftForSeat(uint tid, int sid, int gift_type, int gift_id);
        void RoomShowEmojiReq(uint tid, int sid, uint emoji_id);
    }

    public interface IIAP
    {
        /// <summary>
        /// Checkout, confirm and list each report through a typed succeed payload or a
        /// Proto.ErrorInfo.
        /// </summary>
        event Action<Proto.iap_checkout_succeed_info> IAPOnCheckoutSucceed;
        event Action<Proto.ErrorInfo> IAPOnCheckoutFailed;

        event Action<Proto.iap_confirm_succeed_info> IAPOnConfirmSucceed;
        event Action<Proto.ErrorInfo> IAPOnConfirmFailed;

        event Action<Proto.iap_store_list_info> IAPOnListSucceed;
        event Action<Proto.ErrorInfo> IAPOnListFailed;

        void IAPGetListReq();

        /// <summary>
        /// Price and currency code are passed as strings, so this signature fixes no numeric type
        /// or rounding for the price.
        /// </summary>
        void IAPCheckout(string sku, string price, string currency_code);
        /// <summary>
        /// Confirmation data arrives as a single JSON string rather than typed fields.
        /// </summary>
        void IAPConfirm(string json);
    }
}
