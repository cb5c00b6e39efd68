/*
 * Wraps a single uuid string, so Pack makes one WriteUTF call and UnPack one ReadUTFBytes call,
 * with nothing before or after it.
 */
using NetProto;
namespace NetProto.Proto
{
	//替换他人头像 14-8
	///UUID，为32字节的UUID字符串，UTF-8编码，长度100字节以内（相当于最大333个汉字），结尾不能包含终止符x00终止符。
	public class replace_profile_info : NetBase
	{
		public string uuid;

		public replace_profile_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUTF(this.uuid);
		}

		public new static replace_profile_info UnPack (ByteArray reader)
		{
			replace_profile_info result = new replace_profile_info();
			result.uuid = reader.ReadUTFBytes();
			return result;
		}

	}
}
