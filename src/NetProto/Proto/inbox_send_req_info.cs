/*
 * Carries a target uid and a message string for sending. Pack writes the uid before the text, and
 * UnPack reads them back in that order.
 */
using NetProto;
namespace NetProto.Proto
{
	//16-17 34:5
	///uid
	///msg
	public class inbox_send_req_info : NetBase
	{
		public uint uid;
		public string msg;

		public inbox_send_req_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.msg);
		}

		public new static inbox_send_req_info UnPack (ByteArray reader)
		{
			inbox_send_req_info result = new inbox_send_req_info();
			result.uid = reader.ReadUnsignedInt32();
			result.msg = reader.ReadUTFBytes();
			return result;
		}

	}
}
