/*
 * Writes and reads a uid followed by a 16-bit count and that many inbox_list_detail_item entries.
 * Pack and UnPack must keep the same field order, because the bytes carry no field tags.
 */
using NetProto;
///inbox_list_detail_info
namespace NetProto.Proto
{
	//uid 33-26
	public class inbox_list_detail_info : NetBase
	{
		public uint uid;
		public inbox_list_detail_item[] list;

		public inbox_list_detail_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			// list must not be null; the 16-bit count limits it to 65535 messages.
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static inbox_list_detail_info UnPack (ByteArray reader)
		{
			inbox_list_detail_info result = new inbox_list_detail_info();
			result.uid = reader.ReadUnsignedInt32();
			// A count of zero gives an empty array rather than null.
			ushort list_size = reader.ReadUnsignedInt16();
			result.list = new inbox_list_detail_item[list_size];
			for (int i = 0; i < list_size; i++) {
				result.list[i] = inbox_list_detail_item.UnPack(reader);
			}
			return result;
		}

	}
}
