/*
 * Connect starts Run on a background task. Run connects within a time limit and then reads frames
 * in a loop. Each outcome is wrapped as an action and queued by Post. Dispatch, which a Dispatcher
 * component created on the first Connect calls every frame, runs the queued actions on the main
 * thread. Receive turns a body into a message, using a registered handler first and the unpackers
 * table otherwise, then passes it to the action registered for its id. Send packs and writes a
 * frame on the caller's thread.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using NetProto.Api;
using NetProto.Proto;
using UnityEngine;

namespace NetProto
{
	/// <summary>
	/// The client's one connection to the game server. A frame is the 32-bit length of what follows,
	/// the 16-bit message id, then the packed body, all big-endian. What the network thread receives
	/// is queued, and handed on by Dispatch on the engine's main thread.
	/// </summary>
	public class NetCore : Singleton<NetCore>
	{
		/// <summary>
		/// The connect attempt is cancelled after 10 seconds.
		/// </summary>
		const int ConnectTimeoutMilliseconds = 10000;
		/// <summary>
		/// Equal to 1,048,576 bytes. A length prefix above this, or below 2 (too short to hold the
		/// id), ends the connection.
		/// </summary>
		const int MaxFrameLength = 1 << 20;

		public Action<bool> _afterConnHook;
		public Action<ENetMsgId, byte[]> _beforeSendHook;
		public Action<ENetMsgId> _afterRecvHook;
		public Action _disconnectedHook;
		public Action _timeoutHook;

		/// <summary>
		/// The message class that each reply with no registered handler unpacks to.
		/// </summary>
		static readonly Dictionary<ENetMsgId, Func<ByteArray, object>> unpackers = new Dictionary<ENetMsgId, Func<ByteArray, object>>()
		{
			{ ENetMsgId.get_seed_ack, seed_info.UnPack },
			{ ENetMsgId.user_login_succeed_ack, user_snapshot.UnPack },
			{ ENetMsgId.user_login_failed_ack, error_info.UnPack },
			{ ENetMsgId.heart_beat_ack, empty_data.UnPack },
			{ ENetMsgId.holdem_join_table_success_ack, table_id_info.UnPack },
			{ ENetMsgId.daily_lottery_ack, daily_lottery_info.UnPack },
			{ ENetMsgId.holdem_online_friends_ack, uids_list_info.UnPack },
			{ ENetMsgId.holdem_online_featured_players_ack, uids_list_info.UnPack },
			{ ENetMsgId.inbox_unread_count_ack, auto_id.UnPack },
			{ ENetMsgId.holdem_user_profile_ack, holdem_user_profile.UnPack },
			{ ENetMsgId.holdem_signup_with_email_succeed_ack, holdem_signup_with_email_succeed_info.UnPack },
			{ ENetMsgId.holdem_signup_with_email_failed_ack, error_info.UnPack },
			{ ENetMsgId.profile_update_succeed_ack, empty_data.UnPack },
			{ ENetMsgId.holdem_sitdown_succeed_ack, table_seat_id_info.UnPack },
			{ ENetMsgId.profile_like_succeed_ack, table_uid_info.UnPack },
			{ ENetMsgId.profile_get_succeed_ack, table_profile_info.UnPack },
			{ ENetMsgId.store_list_succeed_ack, iap_store_list_info.UnPack },
			{ ENetMsgId.store_list_failed_ack, error_info.UnPack },
			{ ENetMsgId.store_checkout_succeed_ack, iap_store_checkout_ack_info.UnPack },
			{ ENetMsgId.store_checkout_failed_ack, error_info.UnPack },
			{ ENetMsgId.store_confirm_succeed_ack, iap_store_confirm_ack_info.UnPack },
			{ ENetMsgId.store_confirm_failed_ack, error_info.UnPack },
		};

		/// <summary>
		/// Each Connect makes a new one, so posts from an older attempt's task can be told apart
		/// and dropped through its closed flag.
		/// </summary>
		class Connection
		{
			public readonly TcpClient client = new TcpClient();
			public NetworkStream stream;
			public bool closed;
		}

		/// <summary>
		/// A handler registered for an id is used instead of that id's entry in unpackers.
		/// </summary>
		readonly Dictionary<ENetMsgId, Dispatcher.MsgHandler> handlers = new Dictionary<ENetMsgId, Dispatcher.MsgHandler>();
		readonly Dictionary<ENetMsgId, Action<object>> actions = new Dictionary<ENetMsgId, Action<object>>();
		/// <summary>
		/// The only state shared with the network task. Post adds to it under sync, and Dispatch
		/// drains it on the main thread.
		/// </summary>
		readonly ConcurrentQueue<Action> received = new ConcurrentQueue<Action>();
		readonly object sync = new object();
		Connection connection;
		Dispatcher dispatcher;

		public NetHandle Handle { get; private set; }

		public NetCore()
		{
			Handle = new NetHandle(this);
		}

		public void RegisterHandler(ENetMsgId msgId, Dispatcher.MsgHandler handler)
		{
			handlers[msgId] = handler;
		}

		public void RegisterAction(ENetMsgId msgId, Action<object> action)
		{
			actions[msgId] = action;
		}

		/// <summary>
		/// Drops any earlier connection without a word, then connects in the background;
		/// _afterConnHook tells the outcome, and a connect that fails or does not complete in time
		/// also raises _timeoutHook.
		/// </summary>
		public void Connect(string ip, int port)
		{
			Connection c = new Connection();
			Connection old;
			lock (sync)
			{
				old = connection;
				if (old != null) old.closed = true;
				// Drops anything the old connection queued but not yet dispatched, including its
				// disconnect notice.
				received.Clear();
				connection = c;
			}
			// Closing the client makes the old task's pending read fail. Its final Post is then
			// dropped because closed is already set.
			if (old != null) old.client.Close();
			if (dispatcher == null)
			{
				GameObject go = new GameObject("NetCore");
				UnityEngine.Object.DontDestroyOnLoad(go);
				dispatcher = go.AddComponent<Dispatcher>();
			}
			Task.Run(() => Run(c, ip, port));
		}

		/// <summary>
		/// Closing an open connection raises _disconnectedHook.
		/// </summary>
		public void Close()
		{
			Connection c;
			lock (sync)
			{
				c = connection;
				connection = null;
				if (c == null) return;
				c.closed = true;
				// The disconnect notice is queued only for a connection that finished connecting.
				// Closing one that is still connecting raises no hook, because Run's failure post
				// is dropped.
				if (c.stream != null) received.Enqueue(OnDisconnected);
			}
			c.client.Close();
		}

		public void Send(ENetMsgId msgId, NetBase msg)
		{
			ByteArray w = new ByteArray();
			msg.Pack(w);
			byte[] body = w.ToArray();
			w.Dispose();
			if (_beforeSendHook != null) _beforeSendHook(msgId, body);
			// When nothing is connected, or the connect has not finished, the message is dropped
			// with a warning after _beforeSendHook has already seen it.
			Connection c = connection;
			if (c == null || c.stream == null)
			{
				Debug.LogWarningFormat("NetCore: {0} not sent, no connection", msgId);
				return;
			}
			// For example, a 10-byte body gives a 16-byte frame: the length field holds 12 (id
			// plus body), the id sits in bytes 4 and 5, and the body starts at byte 6.
			byte[] frame = new byte[6 + body.Length];
			BinaryPrimitives.WriteInt32BigEndian(frame, 2 + body.Length);
			BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(4), (short)msgId);
			body.CopyTo(frame, 6);
			try
			{
				c.stream.Write(frame, 0, frame.Length);
			}
			catch (Exception e)
			{
				// The reading side sees the broken connection and reports it.
				Debug.LogWarningFormat("NetCore: {0} not sent, {1}", msgId, e.Message);
				// Closing the client makes Run's pending read fail, and that failure posts the
				// disconnect.
				c.client.Close();
			}
		}

		/// <summary>
		/// Hands on everything received since the last call; the engine's main thread calls it.
		/// </summary>
		public void Dispatch()
		{
			Action next;
			while (received.TryDequeue(out next)) next();
		}

		/// <summary>
		/// Checking closed and enqueuing under the same lock that Connect and Close use to set
		/// closed means nothing from a connection can queue after it is closed.
		/// </summary>
		void Post(Connection c, Action a)
		{
			lock (sync)
			{
				if (!c.closed) received.Enqueue(a);
			}
		}

		async Task Run(Connection c, string ip, int port)
		{
			try
			{
				using (CancellationTokenSource timeout = new CancellationTokenSource(ConnectTimeoutMilliseconds))
				{
					// When the timeout token fires, the connect is cancelled and the exception is
					// handled by the catch below.
					await c.client.ConnectAsync(ip, port, timeout.Token);
				}
				c.stream = c.client.GetStream();
			}
			catch (Exception e)
			{
				Debug.LogWarningFormat("NetCore: connect to {0}:{1} failed, {2}", ip, port, e.Message);
				Post(c, () =>
				{
					// Clears the field only if no newer Connect has replaced this connection.
					connection = connection == c ? null : connection;
					if (_afterConnHook != null) _afterConnHook(false);
					if (_timeoutHook != null) _timeoutHook();
				});
				return;
			}
			// Queued before any frame, since frames are posted later from this same task, so the
			// success hook always runs before the first Receive.
			Post(c, () =>
			{
				if (_afterConnHook != null) _afterConnHook(true);
			});
			try
			{
				byte[] header = new byte[4];
				while (true)
				{
					// The exact-length read throws at the end of the stream, so a peer that closes
					// mid-frame ends the loop.
					await c.stream.ReadExactlyAsync(header);
					int length = BinaryPrimitives.ReadInt32BigEndian(header);
					if (length < 2 || length > MaxFrameLength) throw new InvalidDataException("bad frame length " + length);
					byte[] frame = new byte[length];
					await c.stream.ReadExactlyAsync(frame);
					// The first two bytes are the id and the rest is the body, so a length of 2
					// yields an empty body.
					ENetMsgId msgId = (ENetMsgId)BinaryPrimitives.ReadInt16BigEndian(frame);
					byte[] body = frame.AsSpan(2).ToArray();
					Post(c, () => Receive(msgId, body));
				}
			}
			catch (Exception e)
			{
				Debug.LogWarningFormat("NetCore: connection ended, {0}", e.Message);
			}
			// Reached after any exception in the loop: a peer close, a bad length, or a local
			// Close. The post is dropped if the connection was closed locally.
			Post(c, () =>
			{
				connection = connection == c ? null : connection;
				c.client.Close();
				OnDisconnected();
			});
		}

		void OnDisconnected()
		{
			if (_disconnectedHook != null) _disconnectedHook();
		}

		void Receive(ENetMsgId msgId, byte[] body)
		{
			if (_afterRecvHook != null) _afterRecvHook(msgId);
			object msg = null;
			Dispatcher.MsgHandler handler;
			Func<ByteArray, object> unpack;
			if (handlers.TryGetValue(msgId, out handler)) msg = handler(body);
			else if (unpackers.TryGetValue(msgId, out unpack))
			{
				ByteArray r = new ByteArray(body);
				msg = unpack(r);
				r.Dispose();
			}
			else
			{
				Debug.LogWarningFormat("NetCore: nothing unpacks {0}", msgId);
				return;
			}
			Action<object> action;
			// A message with no registered action is unpacked and then discarded.
			if (actions.TryGetValue(msgId, out action) && action != null) action(msg);
		}
	}
}
