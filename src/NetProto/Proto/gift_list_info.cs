/*
 * Wraps a table id and a counted list of gift_item_info entries. Pack writes the count before the
 * items, and UnPack uses that count to call gift_item_info.UnPack once per entry.
 */
using NetProto;
namespace NetProto.Proto
{
	//礼物列表 18-10
	///牌桌唯一ID
	public class gift_list_info : NetBase
	{
		public uint tid;
		public gift_item_info[] data;

		public gift_list_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			// data must be non-null and hold at most 65535 entries, because its length is sent as
			// a 16-bit count.
			w.WriteUnsignedInt16((ushort)this.data.Length);
			for (int i = 0; i < this.data.Length; i++) {
				this.data[i].Pack(w);
			}
		}

		public new static gift_list_info UnPack (ByteArray reader)
		{
			gift_list_info result = new gift_list_info();
			result.tid = reader.ReadUnsignedInt32();
			ushort data_size = reader.ReadUnsignedInt16();
			result.data = new gift_item_info[data_size];
			for (int i = 0; i < data_size; i++) {
				result.data[i] = gift_item_info.UnPack(reader);
			}
			return result;
		}

	}
}
