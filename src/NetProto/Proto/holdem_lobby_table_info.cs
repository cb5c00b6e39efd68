/*
 * Describes one lobby table for broadcast: fixed table settings, then a counted list of
 * lobby_seat_info entries, then a private flag and an owner uid. Pack and UnPack walk the fields
 * in the same order. The two trailing fields sit after the variable-length seat list, so they can
 * only be read once every seat has been consumed.
 */
using NetProto;
namespace NetProto.Proto
{
	//对子牌桌的大厅广播信息结构 32-12
	///牌桌唯一ID
	///牌桌大小
	///牌桌走马灯速度: SPEED 100：10传统快速节奏 400：40延时Rebuy节奏 500：50较慢节奏 800：80经典节奏	
	///盲注额,传统牌桌中大盲注额(GALA单位)
	///最小入座额(GALA单位)
	///最大入座额(GALA单位)
	public class holdem_lobby_table_info : NetBase
	{
		public uint tid;
		public byte size;
		public byte speed;
		public uint blind;
		/// <summary>
		/// The buy-in limits are 64-bit, unlike the 32-bit blind, and use WriteUnsignedInt64 and
		/// ReadUnsignedInt64 to match.
		/// </summary>
		public ulong buyin_min;
		public ulong buyin_max;
		public lobby_seat_info[] players;
		public bool private_table;
		public uint owner_uid;

		public holdem_lobby_table_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteUnsignedInt8(this.size);
			w.WriteUnsignedInt8(this.speed);
			w.WriteUnsignedInt(this.blind);
			w.WriteUnsignedInt64(this.buyin_min);
			w.WriteUnsignedInt64(this.buyin_max);
			// players must be non-null, and its length goes out as a 16-bit count, so at most
			// 65535 seats survive a round trip.
			w.WriteUnsignedInt16((ushort)this.players.Length);
			for (int i = 0; i < this.players.Length; i++) {
				this.players[i].Pack(w);
			}
			w.WriteBoolean(this.private_table);
			w.WriteUnsignedInt(this.owner_uid);
		}

		public new static holdem_lobby_table_info UnPack (ByteArray reader)
		{
			holdem_lobby_table_info result = new holdem_lobby_table_info();
			result.tid = reader.ReadUnsignedInt32();
			result.size = reader.ReadUnsignedInt8();
			result.speed = reader.ReadUnsignedInt8();
			result.blind = reader.ReadUnsignedInt32();
			result.buyin_min = reader.ReadUnsignedInt64();
			result.buyin_max = reader.ReadUnsignedInt64();
			ushort players_size = reader.ReadUnsignedInt16();
			result.players = new lobby_seat_info[players_size];
			for (int i = 0; i < players_size; i++) {
				result.players[i] = lobby_seat_info.UnPack(reader);
			}
			result.private_table = reader.ReadBoolean();
			result.owner_uid = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
