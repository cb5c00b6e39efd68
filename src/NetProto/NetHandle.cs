/*
 * Each method chooses a message id and hands its argument to NetCore.Send, so packing, framing and
 * the no-connection case are all handled by Send. Methods that take no argument send a new
 * empty_data. Replies come back through NetCore's registered actions, not as return values.
 */
using NetProto.Api;
using NetProto.Proto;

namespace NetProto
{
	/// <summary>
	/// The requests that have a method of their own; each sends its argument, or an empty body.
	/// </summary>
	public class NetHandle
	{
		readonly NetCore core;

		public NetHandle(NetCore core)
		{
			this.core = core;
		}

		/// <summary>
		/// Sends the caller's info exactly as filled in; null strings in it go out as empty ones.
		/// </summary>
		public void UserLoginReq(user_login_info info) { core.Send(ENetMsgId.user_login_req, info); }
		public void GetSeedReq() { core.Send(ENetMsgId.get_seed_req, new empty_data()); }
		public void HeartBeatReq() { core.Send(ENetMsgId.heart_beat_req, new empty_data()); }
		public void DailyLotteryReq() { core.Send(ENetMsgId.daily_lottery_req, new empty_data()); }
		public void HoldemPlayNowReq(holdem_join_table_req_info info) { core.Send(ENetMsgId.holdem_playnow_req, info); }
		public void HoldemOnlineFriendsReq() { core.Send(ENetMsgId.holdem_online_friends_req, new empty_data()); }
		public void HoldemOnlineFeaturedPlayersReq() { core.Send(ENetMsgId.holdem_online_featured_players_req, new empty_data()); }
		public void HoldemInboxUnreadCountReq() { core.Send(ENetMsgId.inbox_unread_count_req, new empty_data()); }

		/// <summary>
		/// Wraps the bare uid in a user_id message.
		/// </summary>
		public void HoldemUserProfileReq(uint uid)
		{
			user_id info = new user_id();
			info.uid = uid;
			core.Send(ENetMsgId.holdem_user_profile_req, info);
		}

		public void HoldemSignUpWithEmailReq(holdem_signup_with_email_info info) { core.Send(ENetMsgId.holdem_signup_with_email_req, info); }
		public void HoldemInitSyncTableReq(table_id_info info) { core.Send(ENetMsgId.holdem_init_sync_table_req, info); }
		public void HoldemCheckReq(table_id_info info) { core.Send(ENetMsgId.holdem_check_req, info); }
		public void HoldemFoldReq(table_id_info info) { core.Send(ENetMsgId.holdem_fold_req, info); }
		public void HoldemCallReq(table_id_info info) { core.Send(ENetMsgId.holdem_call_req, info); }
		public void SitDownReq(table_seat_id_info info) { core.Send(ENetMsgId.holdem_sitdown_req, info); }
		public void ProfileUpdate2Req(profile_update2_info info) { core.Send(ENetMsgId.profile_update2_req, info); }
		/// <summary>
		/// Unlike the other requests that send no data, this one takes its empty_data from the
		/// caller.
		/// </summary>
		public void StoreListReq(empty_data info) { core.Send(ENetMsgId.store_list_req, info); }
		public void StoreCheckoutReq(iap_store_checkout_req_info info) { core.Send(ENetMsgId.store_checkout_req, info); }
		/// <summary>
		/// Sends the json_data exactly as passed in by the caller.
		/// </summary>
		public void StoreConfirmReq(json_data info) { core.Send(ENetMsgId.store_confirm_req, info); }
	}
}
