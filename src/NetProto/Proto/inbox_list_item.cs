/*
 * Pairs a 32-bit uid with a one-byte amount, written and read in that order, so amount ranges from
 * 0 to 255.
 */
using NetProto;
namespace NetProto.Proto
{
	///inbox_list_item
	public class inbox_list_item : NetBase
	{
		public uint uid;
		public byte amount;

		public inbox_list_item() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUnsignedInt8(this.amount);
		}

		public new static inbox_list_item UnPack (ByteArray reader)
		{
			inbox_list_item result = new inbox_list_item();
			result.uid = reader.ReadUnsignedInt32();
			result.amount = reader.ReadUnsignedInt8();
			return result;
		}

	}
}
