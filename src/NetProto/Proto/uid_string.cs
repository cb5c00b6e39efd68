/*
 * Pairs a uid with an arbitrary text string. Pack writes the 32-bit uid and then the text, and
 * UnPack reads them back in that order.
 */
using NetProto;
///uid_string
namespace NetProto.Proto
{
	///通用 14-31，34-9，34-10，32-29
	///UID
	///任何不特定的信息字符串
	public class uid_string : NetBase
	{
		public uint uid;
		public string txt;

		public uid_string() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.txt);
		}

		public new static uid_string UnPack (ByteArray reader)
		{
			uid_string result = new uid_string();
			result.uid = reader.ReadUnsignedInt32();
			result.txt = reader.ReadUTFBytes();
			return result;
		}

	}
}
