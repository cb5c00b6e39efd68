/*
 * Pairs a uid with a counted list of honor_item records. Pack writes the 16-bit count and then
 * each item, and UnPack reads the count and rebuilds that many items.
 */
using NetProto;
///profile_honor_info
namespace NetProto.Proto
{
	//玩家荣誉列表 36-45
	///UID
	public class profile_honor_info : NetBase
	{
		public uint uid;
		public honor_item[] list;

		public profile_honor_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			// list must be non-null, because its Length is read for the count before any item is
			// written.
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static profile_honor_info UnPack (ByteArray reader)
		{
			profile_honor_info result = new profile_honor_info();
			result.uid = reader.ReadUnsignedInt32();
			ushort list_size = reader.ReadUnsignedInt16();
			result.list = new honor_item[list_size];
			for (int i = 0; i < list_size; i++) {
				result.list[i] = honor_item.UnPack(reader);
			}
			return result;
		}

	}
}
