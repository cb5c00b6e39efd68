/*
 * Describes a player as seen at a table: table id, uid, name, like and dislike counts, and a
 * country string. The two strings sit at different positions, with name after the ids and country
 * last. UnPack must therefore consume both 32-bit counts between them before it reaches country.
 */
using NetProto;
namespace NetProto.Proto
{
	//玩家牌桌概要信息 02-7
	///牌桌唯一ID
	///UID
	///玩家昵称,UTF8编码,最大122字节,可能为空
	///此玩家对其的累积点赞数
	///此玩家对其的累积点踩数
	///玩家所在国家或地区的代码,是2位国际标准码及3位国际标准码的表示方式的集合 例:中国,用CN表示2个字节码，USA表示3位国际标准码 详细参考:http://www.ename.net/tool/country.html 也可用于判断玩家是不是特定国家
	public class table_profile_info : NetBase
	{
		public uint tid;
		public uint uid;
		public string name;
		public uint like;
		public uint dislike;
		public string country;

		public table_profile_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.name);
			w.WriteUnsignedInt(this.like);
			w.WriteUnsignedInt(this.dislike);
			w.WriteUTF(this.country);
		}

		public new static table_profile_info UnPack (ByteArray reader)
		{
			table_profile_info result = new table_profile_info();
			result.tid = reader.ReadUnsignedInt32();
			result.uid = reader.ReadUnsignedInt32();
			result.name = reader.ReadUTFBytes();
			result.like = reader.ReadUnsignedInt32();
			result.dislike = reader.ReadUnsignedInt32();
			result.country = reader.ReadUTFBytes();
			return result;
		}

	}
}
