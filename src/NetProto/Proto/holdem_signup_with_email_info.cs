/*
 * Carries three strings, email, password and uuid. They are written with WriteUTF and read back
 * with ReadUTFBytes in that same order, and swapping any two would mix up the fields on the
 * receiving side.
 */
using NetProto;
namespace NetProto.Proto
{
	//用邮箱的注册信息结构 29-9
	//邮箱
	//密码
	///uuid
	public class holdem_signup_with_email_info : NetBase
	{
		public string email;
		public string password;
		public string uuid;

		public holdem_signup_with_email_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUTF(this.email);
			w.WriteUTF(this.password);
			w.WriteUTF(this.uuid);
		}

		public new static holdem_signup_with_email_info UnPack (ByteArray reader)
		{
			holdem_signup_with_email_info result = new holdem_signup_with_email_info();
			result.email = reader.ReadUTFBytes();
			result.password = reader.ReadUTFBytes();
			result.uuid = reader.ReadUTFBytes();
			return result;
		}

	}
}
