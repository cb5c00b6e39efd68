/*
 * Describes one occupied seat as a seat byte, the player's uid, a name string and a 64-bit chip
 * amount. holdem_lobby_table_info packs a list of these, so the field order here also shapes that
 * message.
 */
using NetProto;
namespace NetProto.Proto
{
	//入座信息包 32-5
	///座位序号
	///已入座玩家的uid
	///玩家昵称
	//跑马下注数额
	public class lobby_seat_info : NetBase
	{
		public byte seat;
		public uint uid;
		public string name;
		public ulong chips;

		public lobby_seat_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt8(this.seat);
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.name);
			w.WriteUnsignedInt64(this.chips);
		}

		public new static lobby_seat_info UnPack (ByteArray reader)
		{
			lobby_seat_info result = new lobby_seat_info();
			result.seat = reader.ReadUnsignedInt8();
			result.uid = reader.ReadUnsignedInt32();
			result.name = reader.ReadUTFBytes();
			result.chips = reader.ReadUnsignedInt64();
			return result;
		}

	}
}
