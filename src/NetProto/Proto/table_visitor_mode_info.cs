/*
 * Reports a table's viewing state as a table id, a visitor flag and a counted list of seat bytes.
 * Each seat goes out as one raw byte through WriteByte, after a 16-bit count.
 */
using NetProto;
namespace NetProto.Proto
{
	//观战模式中牌桌信息 02-253
	///牌桌唯一ID
	///是否为观战模式
	///观战模式下,起始为观战状态的玩家的座位号
	public class table_visitor_mode_info : NetBase
	{
		public uint tid;
		public bool is_visitor;
		public byte[] idle_seats;

		public table_visitor_mode_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteBoolean(this.is_visitor);
			w.WriteUnsignedInt16((ushort)this.idle_seats.Length);
			for (int i = 0; i < this.idle_seats.Length; i++) {
				w.WriteByte(this.idle_seats[i]);
			}
		}

		public new static table_visitor_mode_info UnPack (ByteArray reader)
		{
			table_visitor_mode_info result = new table_visitor_mode_info();
			result.tid = reader.ReadUnsignedInt32();
			result.is_visitor = reader.ReadBoolean();
			ushort idle_seats_size = reader.ReadUnsignedInt16();
			// For example, a count of 2 allocates a two-byte array and reads two seat numbers,
			// while a count of 0 leaves an empty array.
			result.idle_seats = new byte[idle_seats_size];
			for (int i = 0; i < idle_seats_size; i++) {
				result.idle_seats[i] = reader.ReadByte();
			}
			return result;
		}

	}
}
