/*
 * Round-trips a one-byte id followed by a name string, and UnPack reads the byte before the
 * string, matching Pack.
 */
using NetProto;
namespace NetProto.Proto
{
	//proto_test_info_item 99-3
	public class proto_test_info_item : NetBase
	{
		public byte id;
		public string name;

		public proto_test_info_item() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt8(this.id);
			w.WriteUTF(this.name);
		}

		public new static proto_test_info_item UnPack (ByteArray reader)
		{
			proto_test_info_item result = new proto_test_info_item();
			result.id = reader.ReadUnsignedInt8();
			result.name = reader.ReadUTFBytes();
			return result;
		}

	}
}
