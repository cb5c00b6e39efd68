/*
 * Holds a year and a week number as a 16-bit then an 8-bit value, the same two leading fields the
 * weekly tournament list messages write.
 */
using NetProto;
namespace NetProto.Proto
{
	//牌桌赛week info 35-9
	///年
	///周
	public class week_info : NetBase
	{
		public ushort year;
		public byte week;

		public week_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt16(this.year);
			w.WriteUnsignedInt8(this.week);
		}

		public new static week_info UnPack (ByteArray reader)
		{
			week_info result = new week_info();
			result.year = reader.ReadUnsignedInt16();
			result.week = reader.ReadUnsignedInt8();
			return result;
		}

	}
}
