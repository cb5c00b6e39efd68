/*
 * Wraps the NetCore singleton for the game client. The constructor installs the connection, send,
 * receive, timeout and disconnect hooks, and each public request method builds a protocol message,
 * registers the caller's callbacks on NetCore for the expected ack ids, and then sends. Login is a
 * chain driven by the connect hook: Connect stores the login info, a successful connection
 * requests a seed, and the seed ack triggers the login request. The login success or failure ack
 * reaches the owner through the two login hook properties. Outgoing messages pass through
 * BeforeSendHook, which runs the heart-beat clearing hook, and timeouts and disconnects come out
 * as the two public events.
 */
using System;
using UnityEngine;
using NetProto;
using NetProto.Proto;
using NetProto.Api;

namespace Solvirex.Dalrarix.Networking
{
	/// <summary>
	/// Networking.
	/// </summary>
	public class Networking
	{
		#region hook
		
		/// <summary>
		/// After login succeed hook.
		/// </summary>
		public delegate void AfterLoginSucceedHook(user_snapshot us);
		
		/// <summary>
		/// After login failed hook.
		/// </summary>
		public delegate void AfterLoginFailedHook(Int32 err_no, string err_msg);
		
		/// <summary>
		/// Clears the heart beats hook.
		/// </summary>
		public delegate void ClearHeartBeatsHook();
		
		/// <summary>
		/// Set by the owner to receive the user_snapshot from a login success ack; if it is null,
		/// the success is only logged as a warning.
		/// </summary>
		public AfterLoginSucceedHook _afterLoginSucceedHook { get; set; }
		/// <summary>
		/// Receives the error code and message unpacked from a login failure ack; if it is null,
		/// the failure is only logged as a warning.
		/// </summary>
		public AfterLoginFailedHook _afterLoginFailedHook { get; set; }
		/// <summary>
		/// Invoked with no arguments from BeforeSendHook each time NetCore calls that hook before a
		/// send; null is allowed and skipped.
		/// </summary>
		public ClearHeartBeatsHook _clearHeartBeatsHook { get; set; }
		
		#endregion

		#region member

		/// <summary>
		/// Login payload stored by Connect and read only later, when get_seed_ack arrives. It stays
		/// null until Connect runs, so Connect must come before the connection succeeds.
		/// </summary>
		NetProto.Proto.user_login_info uli;

		#endregion

		#region event

		/// <summary>
		/// Occurs when on connection timeout.
		/// </summary>
		public event System.Action OnConnectionTimeout;

		/// <summary>
		/// Occurs when on disconnected.
		/// </summary>
		public event System.Action OnDisconnected;

		#endregion

		#region construct & destruct

		/// <summary>
		/// Initializes a new instance of the <see cref="Networking"/> class.
		/// </summary>
		public Networking()
		{
			// hook
			NetCore.Instance._afterConnHook = AfterConnHook;
			NetCore.Instance._beforeSendHook = BeforeSendHook;
			NetCore.Instance._afterRecvHook = AfterRecvHook;
			// The other hooks are assigned with = and replace whatever NetCore held. The timeout
			// hook is added with +=, so earlier timeout handlers keep firing, and each Networking
			// constructed adds one more TimeoutHook call.
			NetCore.Instance._timeoutHook += TimeoutHook;
			NetCore.Instance._disconnectedHook = DisconnectHook;

		}
		
		#endregion

		#region function


		/// <summary>
		/// Runs with the result of a connection attempt. Only true starts the login chain: seed
		/// request, then get_seed_ack, then the login request, then a success or failure ack
		/// handled by the lambdas below. False does nothing here.
		/// </summary>
		void AfterConnHook(bool conn)
		{
			
			if  (conn == true)
			{
				// Handles user_login_succeed_ack. The payload is cast to user_snapshot, so a
				// payload of any other type throws InvalidCastException inside this callback.
				System.Action<object> loggedInAction = (obj) => {
					user_snapshot us = (user_snapshot)obj;


					if (_afterLoginSucceedHook != null)
					{
						_afterLoginSucceedHook(us);
					}
					else
						UnityEngine.Debug.LogWarning("_afterLoginSucceedHook");
				};
					
				// Handles user_login_failed_ack by unpacking error_info into its code and message
				// for the failure hook.
				System.Action<object> loginFailedAction = (obj) => {
					error_info error = (error_info)obj;

					if (_afterLoginFailedHook != null)
					{
						_afterLoginFailedHook(error.code, error.msg);
					}
					else
						UnityEngine.Debug.LogWarning("_afterLoginFailedHook");
				};

				// Runs on get_seed_ack and ignores its payload. It registers both login result
				// handlers before the login request goes out, so they are in place for the reply,
				// then sends the info stored by Connect.
				System.Action<object> requestLoginAction = (object obj) =>
				{
					NetCore.Instance.RegisterAction(ENetMsgId.user_login_succeed_ack, loggedInAction);
					NetCore.Instance.RegisterAction(ENetMsgId.user_login_failed_ack, loginFailedAction);
					NetCore.Instance.Handle.UserLoginReq(uli);
				};


				// The seed ack handler is registered before the seed request is sent; that request
				// is what starts the chain.
				NetCore.Instance.RegisterAction(ENetMsgId.get_seed_ack, requestLoginAction);
				NetCore.Instance.Handle.GetSeedReq();

			}
		}

		/// <summary>
		/// Logs each received message id to the Unity console and does nothing else.
		/// </summary>
		void AfterRecvHook(ENetMsgId msgId)
		{
			UnityEngine.Debug.Log("RECV " + msgId);
		}
		
		/// <summary>
		/// Ignores the message id and the bytes; its only effect is to run the heart-beat clearing
		/// hook when one is set.
		/// </summary>
		void BeforeSendHook(ENetMsgId msgId, byte[] data)
		{
			if (_clearHeartBeatsHook != null)
			{
				_clearHeartBeatsHook();
			}
		}

		/// <summary>
		/// Raises OnConnectionTimeout when it has subscribers; with none, a timeout is dropped
		/// without a log entry.
		/// </summary>
		void TimeoutHook()
		{
			if (OnConnectionTimeout != null)
				OnConnectionTimeout();
		}
		
		/// <summary>
		/// Unlike a timeout, a disconnect with no subscribers leaves a warning in the log.
		/// </summary>
		void DisconnectHook()
		{
			if (OnDisconnected == null) {
				UnityEngine.Debug.LogWarning("OnDisconnected == null");
			}
			else
				OnDisconnected();
		}

		/// <summary>
		/// Stores the login info before connecting, because the login request built after the seed
		/// ack reads it; the connection result then arrives through AfterConnHook.
		/// </summary>
		public void Connect(string ip, int port, user_login_info a_uli)
		{
			uli = a_uli;
			NetCore.Instance.Connect(ip, port);
		}

		/// <summary>
		/// Closes the NetCore connection. The stored login info is kept, so the next Connect
		/// overwrites it.
		/// </summary>
		public void Disconnect()
		{
			NetCore.Instance.Close();
		}

		// main menu.
		
		public void MainMenuPlayNowReq(System.Action<object> act)
		{
			// Sets the pattern the other request methods follow: register the caller's callback
			// for the ack id, then send. The callback receives the ack payload as object and must
			// cast it to the matching message type.
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_join_table_success_ack, act);

			// Every one of the four table criteria is sent explicitly as zero.
			holdem_join_table_req_info tableInfo = new holdem_join_table_req_info();
			tableInfo.tabletype = 0;
			tableInfo.blind = 0;
			tableInfo.buyin_max = 0;
			tableInfo.buyin_min = 0;
			NetCore.Instance.Handle.HoldemPlayNowReq(tableInfo);
		}
		
		public void MainMenuDailyLotteryReq(System.Action<object> act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.daily_lottery_ack, act);
			NetCore.Instance.Handle.DailyLotteryReq();
		}
		
		public void MainMenuOnlineFriendsReq(System.Action<object> act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_online_friends_ack, act);
			NetCore.Instance.Handle.HoldemOnlineFriendsReq();
		}
		
		public void MainMenuOnlineFeaturedPlayersReq(System.Action<object> act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_online_featured_players_ack, act);
			NetCore.Instance.Handle.HoldemOnlineFeaturedPlayersReq();
		}
		
		public void MainMenuInboxUnreadCountReq(System.Action<object> act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.inbox_unread_count_ack, act);
			NetCore.Instance.Handle.HoldemInboxUnreadCountReq();
		}

		// Inbox list
		public void MainMenuInboxListReq(System.Action<object> succeedAct)
		{
			// The body is an empty_data, sent through NetCore.Send with an explicit message id.
			// Other methods here use typed calls on NetCore.Handle instead.
			empty_data data = new empty_data();

			NetCore.Instance.RegisterAction(ENetMsgId.inbox_list_succeed_ack, succeedAct);
			NetCore.Instance.Send(ENetMsgId.inbox_list_req, data);
		}

		public void MainMenuInboxListDetailReq(uint uid, System.Action<object> succeedAct)
		{
			user_id data = new user_id();
			data.uid = uid;
			
			NetCore.Instance.RegisterAction(ENetMsgId.inbox_list_detail_succeed_ack, succeedAct);
			NetCore.Instance.Send(ENetMsgId.inbox_list_detail_req, data);
		}
		
		/// <summary>
		/// Callbacks are registered for both the success ack and the failure ack before the send.
		/// </summary>
		public void MainMenuInboxSendReq(uint uid, string msg, System.Action<object> succeedAct, System.Action<object> failedAct)
		{
			inbox_send_req_info data = new inbox_send_req_info();
			data.uid = uid;
			data.msg = msg;
			
			NetCore.Instance.RegisterAction(ENetMsgId.inbox_send_succeed_ack, succeedAct);
			NetCore.Instance.RegisterAction(ENetMsgId.inbox_send_failed_ack, failedAct);
			NetCore.Instance.Send(ENetMsgId.inbox_send_req, data);
		}
		
		public void MainMenuLoadProfileReq(uint uid, System.Action<object> act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_user_profile_ack, act);
			NetCore.Instance.Handle.HoldemUserProfileReq(uid);
		}
		
		/// <summary>
		/// The caller builds the leaderboard request body, and it is passed to Send unchanged.
		/// </summary>
		public void MainMenuLeaderboardsListReq(leaderboards_list_req_info info, System.Action<object> act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_leaderboards_list_ack, act);
			NetCore.Instance.Send(ENetMsgId.holdem_leaderboards_list_req, info);
		}

		public void MainMenuWeeklyTournamentListByIndividualReq(holdem_weekly_tournament_list_by_individual_req_info info, System.Action<object> succ_act, System.Action<object> fail_act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_weekly_tournament_list_by_individual_succeed_ack, succ_act);
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_weekly_tournament_list_by_individual_failed_ack, fail_act);
			NetCore.Instance.Send(ENetMsgId.holdem_weekly_tournament_list_by_individual_req, info);
		}
		
		public void MainMenuWeeklyTournamentListByCountryReq(holdem_weekly_tournament_list_by_country_req_info info, System.Action<object> succ_act, System.Action<object> fail_act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_weekly_tournament_list_by_country_succeed_ack, succ_act);
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_weekly_tournament_list_by_country_failed_ack, fail_act);
			NetCore.Instance.Send(ENetMsgId.holdem_weekly_tournament_list_by_country_req, info);
		}

		/// <summary>
		/// Takes the same by-country request type as the tournament list call above, but sends it
		/// under the top-players message id with its own success and failure acks.
		/// </summary>
		public void MainMenuLeaderboardsWeeklyTournamentByCountryTopPlayersReq(holdem_weekly_tournament_list_by_country_req_info info, System.Action<object> succ_act, System.Action<object> fail_act)
		{
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_succeed_ack, succ_act);
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_failed_ack, fail_act);
			NetCore.Instance.Send(ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_req, info);
		}

		public void MainMenuSignUpWithEmailReq(string email, string password, string uuid, System.Action<object> succ_act, System.Action<object> failed_act)
		{
			// Packs email, password and uuid into one signup message; the two callbacks receive
			// the success or failure ack payload.
			holdem_signup_with_email_info info = new holdem_signup_with_email_info();
			info.email = email;
			info.password = password;
			info.uuid = uuid;
			
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_signup_with_email_succeed_ack, succ_act);
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_signup_with_email_failed_ack, failed_act);
			NetCore.Instance.Handle.HoldemSignUpWithEmailReq(info);
		}
		
		public void MainMenuNoticeReq(System.Action<object> succeedAck)
		{
			empty_data emptyData = new empty_data();
			NetCore.Instance.RegisterAction(ENetMsgId.mainmenu_notice_ack, succeedAck);
			NetCore.Instance.Send(ENetMsgId.mainmenu_notice_req, emptyData);
		}

		public void MainMenuAppstoreRateReq(System.Action<object> succeedAck)
		{
			empty_data emptyData = new empty_data();
			NetCore.Instance.RegisterAction(ENetMsgId.appstore_rate_ack, succeedAck);
			NetCore.Instance.Send(ENetMsgId.appstore_rate_req, emptyData);
		}
		
		/// <summary>
		/// The like-it, later and dismiss replies each send an empty body and register no callback,
		/// so no ack for them is handled through this class.
		/// </summary>
		public void MainMenuAppstoreRateLikeItReq()
		{
			empty_data emptyData = new empty_data();
			NetCore.Instance.Send(ENetMsgId.appstore_rate_likeit_req, emptyData);
		}
		
		public void MainMenuAppstoreRateLaterReq()
		{
			empty_data emptyData = new empty_data();
			NetCore.Instance.Send(ENetMsgId.appstore_rate_later_req, emptyData);
		}
		
		public void MainMenuAppstoreDismissReq()
		{
			empty_data emptyData = new empty_data();
			NetCore.Instance.Send(ENetMsgId.appstore_rate_dismiss_req, emptyData);
		}


		// heart_beat
		public void HeartBeatReq(System.Action<object> act)
		{
			// Registers the caller's callback for heart_beat_ack before sending the heart-beat
			// request through Handle.
			NetCore.Instance.RegisterAction(ENetMsgId.heart_beat_ack, act);
			NetCore.Instance.Handle.HeartBeatReq();
		}


		// game_room
		public void RoomSyncTableReq(uint tid)
		{
			// The room action methods wrap the table id in table_id_info. Sync, check, fold and
			// call go through Handle, while all-in, stand up and leave go through Send, and none
			// of them registers a callback.
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Handle.HoldemInitSyncTableReq(ti);
		}
		public void RoomCheckReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Handle.HoldemCheckReq(ti);
		}
		public void RoomFoldReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Handle.HoldemFoldReq(ti);
		}
		public void RoomCallReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Handle.HoldemCallReq(ti);
		}
		public void RoomTextChatReq(uint tid, int channel, string msg)
		{
			NetProto.Proto.text_chat_req_info ti = new NetProto.Proto.text_chat_req_info();
			ti.tid = tid;
			// The cast keeps only the low 8 bits of the channel, so 300 would go out as 44.
			ti.channel_id = (byte)channel;
			ti.text = msg;
			NetCore.Instance.Send(ENetMsgId.holdem_text_chat_req, ti);
		}
		public void RoomBuyInReq(uint tid, UInt64 chips)
		{
			NetProto.Proto.table_chips_info ti = new NetProto.Proto.table_chips_info();
			ti.tid = tid;
			// Buy-in and bet carry chips as UInt64, while the chip transfer to a seat below takes
			// UInt32.
			ti.chips = chips;
			NetCore.Instance.Send(ENetMsgId.holdem_buyin_req, ti);
		}

		public void RoomAllInReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Send(ENetMsgId.holdem_allin_req, ti);
		}
		
		public void RoomStandUpReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Send(ENetMsgId.stand_up_req, ti);
		}
		
		public void RoomLeaveReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Send(ENetMsgId.holdem_leave_req, ti);
		}

		/// <summary>
		/// Only the sit-down success ack gets a callback. The seat index is cut to a byte, as with
		/// the chat channel.
		/// </summary>
		public void RoomSitDownReq(uint tid, int sid, System.Action<object> act)
		{
			NetProto.Proto.table_seat_id_info ti = new NetProto.Proto.table_seat_id_info();
			ti.tid = tid;
			ti.sid = (byte)sid;
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_sitdown_succeed_ack, act);
			NetCore.Instance.Handle.SitDownReq(ti);
		}

		public void RoomBetReq(uint tid, UInt64 chips)
		{
			NetProto.Proto.table_chips_info ti = new NetProto.Proto.table_chips_info();
			ti.tid = tid;
			ti.chips = chips;
			NetCore.Instance.Send(ENetMsgId.holdem_bet_req, ti);
		}

		public void RoomChipsSendReq(uint tid, int sid, UInt32 chips)
		{
			NetProto.Proto.chips_send_req_info ti = new NetProto.Proto.chips_send_req_info();
			ti.tid = tid;
			// The target seat is narrowed to a byte before sending.
			ti.to_seat = (byte)sid;
			ti.chips = chips;
			NetCore.Instance.Send(ENetMsgId.holdem_chips_send_req, ti);
		}

		public void RoomGiftFoodListReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Send(ENetMsgId.gift_food_list_req, ti);
		}
		
		public void RoomGiftDrinkListReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.Send(ENetMsgId.gift_drink_list_req, ti);
		}
		
		public void RoomGiftEmojiListReq(uint tid, System.Action<object> act)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;
			NetCore.Instance.RegisterAction(ENetMsgId.gift_emoji_list_succeed_ack, act);
			NetCore.Instance.Send(ENetMsgId.gift_emoji_list_req, ti);
		}

		public void RoomProfileLikeReq(uint tid, uint uid, System.Action<object> act)
		{
			NetProto.Proto.table_uid_info ti = new NetProto.Proto.table_uid_info();
			ti.tid = tid;
			ti.uid = uid;
			
			NetCore.Instance.RegisterAction(ENetMsgId.profile_like_succeed_ack, act);
			NetCore.Instance.Send(ENetMsgId.profile_like_req, ti);
		}

		public void RoomSeatInfoProfileGetReq(uint tid, uint uid, System.Action<object> act)
		{
			NetProto.Proto.table_uid_info ti = new NetProto.Proto.table_uid_info();
			ti.tid = tid;
			ti.uid = uid;

			NetCore.Instance.RegisterAction(ENetMsgId.profile_get_succeed_ack, act);
			NetCore.Instance.Send(ENetMsgId.profile_get_req, ti);
		}


		/// <summary>
		/// Seat, gift type and gift id are each cast to byte, so any value above 255 keeps only its
		/// low 8 bits.
		/// </summary>
		public void RoomBuyGiftForSeat(uint tid, int seatid, int gift_type, int gift_id)
		{
			NetProto.Proto.gift_send_req_info ti = new NetProto.Proto.gift_send_req_info();
			ti.tid = tid;
			ti.to_seat = (byte)seatid;
			ti.gift_type = (byte)gift_type;
			ti.gift_id = (byte)gift_id;
			
			NetCore.Instance.Send(ENetMsgId.holdem_gift_send_req, ti);
		}
		
		public void RoomShowEmojiReq(uint tid, UInt32 emoji_id)
		{
			NetProto.Proto.table_show_emoji_req_info ti = new NetProto.Proto.table_show_emoji_req_info();
			ti.tid = tid;
			ti.emoji_id = emoji_id;
			NetCore.Instance.Send(ENetMsgId.table_show_emoji_req, ti);
		}

		// lobby
		public void LobbyCategoriesReq(System.Action<object> succeedAct, System.Action<object> failedAct)
		{
			NetProto.Proto.empty_data data = new empty_data();
			
			// Both lobby category acks get callbacks, and the request body is empty.
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_lobby_categories_succeed_ack, succeedAct);
			NetCore.Instance.RegisterAction(ENetMsgId.holdem_lobby_categories_failed_ack, failedAct);
			NetCore.Instance.Send(ENetMsgId.holdem_lobby_categories_req, data);
		}

		/// <summary>
		/// Sends the table info request with no callback registered.
		/// </summary>
		public void LobbyTableInfoReq(uint tid)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;

			NetCore.Instance.Send(ENetMsgId.holdem_lobby_table_info_req, ti);
		}
		
		public void LobbyJoinTableReq(uint tid, System.Action<object> succeedAct, System.Action<object> failedAct)
		{
			NetProto.Proto.table_id_info ti = new NetProto.Proto.table_id_info();
			ti.tid = tid;

			// Joining from the lobby uses its own join ack ids, not the
			// holdem_join_table_success_ack registered by MainMenuPlayNowReq.
			NetCore.Instance.RegisterAction(ENetMsgId.join_table_succeed_ack, succeedAct);
			NetCore.Instance.RegisterAction(ENetMsgId.join_table_failed_ack, failedAct);
			NetCore.Instance.Send(ENetMsgId.lobby_join_table_req, ti);
		}

		// profile
		public void ProfileReportAbuseReq(uint uid, System.Action<object> succeedAct)
		{
			NetProto.Proto.user_id data = new user_id();
			data.uid = uid;
			
			// Only the success ack of an abuse report gets a callback.
			NetCore.Instance.RegisterAction(ENetMsgId.profile_abuse_succeed_ack, succeedAct);
			NetCore.Instance.Send(ENetMsgId.profile_abuse_req, data);
		}

		public void ProfileBlockReq(uint uid, System.Action<object> succeedAct, System.Action<object> failedAct)
		{
			NetProto.Proto.user_id data = new user_id();
			data.uid = uid;
			
			NetCore.Instance.RegisterAction(ENetMsgId.profile_block_succeed_ack, succeedAct);
			NetCore.Instance.RegisterAction(ENetMsgId.profile_block_failed_ack, failedAct);
			NetCore.Instance.Send(ENetMsgId.profile_block_req, data);
		}

		public void ProfileUnblockReq(uint uid, System.Action<object> succeedAct, System.Action<object> failedAct)
		{
			NetProto.Proto.user_id data = new user_id();
			data.uid = uid;
			
			NetCore.Instance.RegisterAction(ENetMsgId.profile_unblock_succeed_ack, succeedAct);
			NetCore.Instance.RegisterAction(ENetMsgId.profile_unblock_failed_ack, failedAct);
			NetCore.Instance.Send(ENetMsgId.profile_unblock_req, data);
		}

		public void ProfileFriendAddReq(uint uid)
		{
			NetProto.Proto.user_id data = new user_id();
			data.uid = uid;
			
			// The add, accept and reject friend requests only send the uid; no ack is registered
			// for them.
			NetCore.Instance.Send(ENetMsgId.profile_add_friend_req, data);
		}

		public void ProfileFriendRequestAcceptReq(uint uid)
		{
			NetProto.Proto.user_id data = new user_id();
			data.uid = uid;
			
			NetCore.Instance.Send(ENetMsgId.profile_friend_accept_req, data);
		}

		public void ProfileFriendRequestRejectReq(uint uid)
		{
			NetProto.Proto.user_id data = new user_id();
			data.uid = uid;
			
			NetCore.Instance.Send(ENetMsgId.profile_friend_reject_req, data);
		}


		public void ProfileGetReq(uint uid, System.Action<object> succeedAct)
		{
			user_id data = new user_id();
			data.uid = uid;
			
			// Uses the profile_get_2 ids, separate from the in-room profile_get request that also
			// carries a table id.
			NetCore.Instance.RegisterAction(ENetMsgId.profile_get_2_succeed_ack, succeedAct);
			NetCore.Instance.Send(ENetMsgId.profile_get_2_req, data);
		}

		public void ProfileTexasPokerStatsReq(uint uid, System.Action<object> succeed, System.Action<object> failed)
		{
			user_id data = new user_id();
			data.uid = uid;
			
			NetCore.Instance.RegisterAction(ENetMsgId.texaspoker_stats_succeed_ack, succeed);
			NetCore.Instance.RegisterAction(ENetMsgId.texaspoker_stats_failed_ack, failed);
			
			NetCore.Instance.Send(ENetMsgId.texaspoker_stats_req, data);
		}

		public void ProfileFacebookPublicCommentsReq(uint uid, System.Action<object> succeed)
		{
			user_id data = new user_id();
			data.uid = uid;

			NetCore.Instance.RegisterAction(ENetMsgId.profile_facebook_public_comments_succeed_ack, succeed);

			NetCore.Instance.Send(ENetMsgId.profile_facbook_public_comments_req, data);
		}

		public void ProfileFacebookPublicCommentPostReq(uint uid, string msg, System.Action<object> succeed)
		{
			// Sends the target uid together with the comment text in a uid_string body.
			uid_string data = new uid_string();
			data.uid = uid;
			data.txt = msg;

			NetCore.Instance.RegisterAction(ENetMsgId.profile_fackbook_public_comments_post_succeed_ack, succeed);
			
			NetCore.Instance.Send(ENetMsgId.profile_fackbook_public_comments_post_req, data);
		}

		public void ProfileHonorsReq(uint uid, System.Action<object> succeed)
		{
			user_id data = new user_id();
			data.uid = uid;
			
			
			// Only the success ack of the honors request gets a callback.
			NetCore.Instance.RegisterAction(ENetMsgId.profile_honors_succeed_ack, succeed);
			
			NetCore.Instance.Send(ENetMsgId.profile_honors_req, data);
		}

		#endregion
	}
}
