/*
 * Returns a numeric uid with a uuid string. The uid is written first as a 32-bit value and the
 * string after it, and UnPack reads them back in that order.
 */
using NetProto;
namespace NetProto.Proto
{
	//用邮箱的注册信息结构 29-10
	//uid
	///uuid
	public class holdem_signup_with_email_succeed_info : NetBase
	{
		public uint uid;
		public string uuid;

		public holdem_signup_with_email_succeed_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.uuid);
		}

		public new static holdem_signup_with_email_succeed_info UnPack (ByteArray reader)
		{
			holdem_signup_with_email_succeed_info result = new holdem_signup_with_email_succeed_info();
			result.uid = reader.ReadUnsignedInt32();
			result.uuid = reader.ReadUTFBytes();
			return result;
		}

	}
}
