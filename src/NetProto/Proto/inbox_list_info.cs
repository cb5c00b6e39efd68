/*
 * Writes and reads a uid and a 16-bit-counted list of inbox_list_item entries, each packed and
 * unpacked by the item type itself.
 */
using NetProto;
///inbox_list_info
namespace NetProto.Proto
{
	///UID
	public class inbox_list_info : NetBase
	{
		public uint uid;
		public inbox_list_item[] list;

		public inbox_list_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			// list must not be null; at most 65535 entries.
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static inbox_list_info UnPack (ByteArray reader)
		{
			inbox_list_info result = new inbox_list_info();
			result.uid = reader.ReadUnsignedInt32();
			ushort list_size = reader.ReadUnsignedInt16();
			result.list = new inbox_list_item[list_size];
			// Each item reads its own bytes, so the reader is left at the start of the next item.
			for (int i = 0; i < list_size; i++) {
				result.list[i] = inbox_list_item.UnPack(reader);
			}
			return result;
		}

	}
}
