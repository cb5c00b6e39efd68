/*
 * Serializes a chip reward and an hour count, with chips first as 32 bits and next_hours as one
 * byte, in the same order in both directions.
 */
using NetProto;
namespace NetProto.Proto
{
	//每日抽奖结构 20-13
	//获得奖励筹码数
	///距离下次可领取的小时数，如果显示0的话则该行不显示，并不能领取奖励
	public class daily_lottery_info : NetBase
	{
		public uint chips;
		public byte next_hours;

		public daily_lottery_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.chips);
			w.WriteUnsignedInt8(this.next_hours);
		}

		public new static daily_lottery_info UnPack (ByteArray reader)
		{
			daily_lottery_info result = new daily_lottery_info();
			result.chips = reader.ReadUnsignedInt32();
			result.next_hours = reader.ReadUnsignedInt8();
			return result;
		}

	}
}
