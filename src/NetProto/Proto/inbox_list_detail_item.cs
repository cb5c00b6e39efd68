/*
 * Serializes one inbox message as a sender uid, the message text and a signed 64-bit creation
 * value, with UnPack mirroring Pack's order.
 */
using NetProto;
namespace NetProto.Proto
{
	///inbox_list_detail_item
	public class inbox_list_detail_item : NetBase
	{
		public uint uid;
		public string msg;
		/// <summary>
		/// create_date is passed through as a raw signed 64-bit number; neither method converts it.
		/// </summary>
		public long create_date;

		public inbox_list_detail_item() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.msg);
			w.WriteInt64(this.create_date);
		}

		public new static inbox_list_detail_item UnPack (ByteArray reader)
		{
			inbox_list_detail_item result = new inbox_list_detail_item();
			result.uid = reader.ReadUnsignedInt32();
			result.msg = reader.ReadUTFBytes();
			result.create_date = reader.ReadInt64();
			return result;
		}

	}
}
