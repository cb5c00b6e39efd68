/*
 * Holds the settings for a new table: speed and size bytes, a 32-bit blind, 64-bit minimum and
 * maximum buy-ins, and a private flag. Here the first two bytes come as speed then size, the
 * reverse of holdem_lobby_table_info. The two types' readers are therefore not interchangeable,
 * even though the fields that follow match.
 */
using NetProto;
namespace NetProto.Proto
{
	//大厅牌桌创建请求 32-9
	///牌桌走马灯速度: SPEED 100：10传统快速节奏 400：40延时Rebuy节奏 500：50较慢节奏 800：80较慢节奏
	///牌桌大小
	///传统牌桌中大盲注额(GALA单位)
	///最小入座额(GALA单位)
	///最大入座额(GALA单位)
	///私人牌桌标识,TURE表示私人
	public class holdem_table_create_info : NetBase
	{
		public byte speed;
		public byte size;
		public uint blind;
		public ulong buyin_min;
		public ulong buyin_max;
		public bool private_table;

		public holdem_table_create_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt8(this.speed);
			w.WriteUnsignedInt8(this.size);
			w.WriteUnsignedInt(this.blind);
			w.WriteUnsignedInt64(this.buyin_min);
			w.WriteUnsignedInt64(this.buyin_max);
			w.WriteBoolean(this.private_table);
		}

		public new static holdem_table_create_info UnPack (ByteArray reader)
		{
			holdem_table_create_info result = new holdem_table_create_info();
			result.speed = reader.ReadUnsignedInt8();
			result.size = reader.ReadUnsignedInt8();
			result.blind = reader.ReadUnsignedInt32();
			result.buyin_min = reader.ReadUnsignedInt64();
			result.buyin_max = reader.ReadUnsignedInt64();
			result.private_table = reader.ReadBoolean();
			return result;
		}

	}
}
