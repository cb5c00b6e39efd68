/*
 * Uses the same year, week and counted-list layout as the by-country variant. Its entries are
 * holdem_weekly_tournament_list_by_individual_item, so the two messages cannot share a reader even
 * though their headers match.
 */
using NetProto;
namespace NetProto.Proto
{
	//按周个人积分赛列表 35-37
	///年
	///周
	///0:积分赛发奖
	///1：积分赛累计筹码
	///2：积分赛Sitngo1
	///3：积分赛Sitngo5
	///4：积分赛Sitngo9
	///5: 酒店发牌局的数量[目前全0]
	public class texaspoker_weekly_tournament_list_by_individual_succeed_ack_info : NetBase
	{
		public ushort year;
		public byte week;
		public holdem_weekly_tournament_list_by_individual_item[] list;

		public texaspoker_weekly_tournament_list_by_individual_succeed_ack_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt16(this.year);
			w.WriteUnsignedInt8(this.week);
			// The length is cast to ushort before writing, so the array must be non-null and hold
			// no more than 65535 entries.
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static texaspoker_weekly_tournament_list_by_individual_succeed_ack_info UnPack (ByteArray reader)
		{
			texaspoker_weekly_tournament_list_by_individual_succeed_ack_info result = new texaspoker_weekly_tournament_list_by_individual_succeed_ack_info();
			result.year = reader.ReadUnsignedInt16();
			result.week = reader.ReadUnsignedInt8();
			ushort list_size = reader.ReadUnsignedInt16();
			result.list = new holdem_weekly_tournament_list_by_individual_item[list_size];
			// Each pass reads one whole entry; for a count of 4, the loop calls the item UnPack
			// four times in order.
			for (int i = 0; i < list_size; i++) {
				result.list[i] = holdem_weekly_tournament_list_by_individual_item.UnPack(reader);
			}
			return result;
		}

	}
}
