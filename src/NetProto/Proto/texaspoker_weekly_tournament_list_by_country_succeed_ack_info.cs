/*
 * Frames a week's country list as a 16-bit year, a one-byte week number, then a counted list of
 * holdem_weekly_tournament_list_by_country_item entries. Each entry is packed and unpacked by that
 * item type's own methods.
 */
using NetProto;
namespace NetProto.Proto
{
	//按周国家积分赛列表 35-38
	///年
	///周
	public class texaspoker_weekly_tournament_list_by_country_succeed_ack_info : NetBase
	{
		public ushort year;
		public byte week;
		public holdem_weekly_tournament_list_by_country_item[] list;

		public texaspoker_weekly_tournament_list_by_country_succeed_ack_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt16(this.year);
			w.WriteUnsignedInt8(this.week);
			// list must be non-null and hold at most 65535 entries, because the count is cast to a
			// 16-bit value.
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static texaspoker_weekly_tournament_list_by_country_succeed_ack_info UnPack (ByteArray reader)
		{
			texaspoker_weekly_tournament_list_by_country_succeed_ack_info result = new texaspoker_weekly_tournament_list_by_country_succeed_ack_info();
			result.year = reader.ReadUnsignedInt16();
			result.week = reader.ReadUnsignedInt8();
			ushort list_size = reader.ReadUnsignedInt16();
			// With a count of 0, UnPack returns an empty array and reads nothing further.
			result.list = new holdem_weekly_tournament_list_by_country_item[list_size];
			for (int i = 0; i < list_size; i++) {
				result.list[i] = holdem_weekly_tournament_list_by_country_item.UnPack(reader);
			}
			return result;
		}

	}
}
