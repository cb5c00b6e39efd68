/*
 * Serializes a player summary: a uid, name and status strings, a 64-bit chip count, a country
 * string, a signed offset byte, a 16-bit tournament_headdress value and a like count. Pack and
 * UnPack share this exact order. Each signed or unsigned write call must stay paired with the
 * matching read.
 */
using NetProto;
namespace NetProto.Proto
{
	//玩家概要信息 14-1
	///玩家的UID
	///玩家的名字,已经替换后的名字,为UTF-8字符串,长度任意,最大180字节,无填充字符(x00等作为终止符)
	///玩家的自定义文本状态,已经替换后的文字和表情,为UTF-8字符串,长度任意,最大384字节,无终止符(x00等作为终止符)
	///玩家的筹码数（乘以10^-x的结果，实际需根据偏移量显示）
	///玩家国籍 国家或语言 
	/// a）两个英文字符，参数2byte
	/// 国标化标准2个字母，和浏览器navigator.language保持统一。
	/// en，默认语言，查询现有IP库，确定真实国家，然后从cdn下载对应国家语言包（后缀）
	/// 偏移量以一个字节有符号整形表示，0xD8 -40 表示东8区 
	///预留 16位
	///累积点赞数
	public class profile_info : NetBase
	{
		public uint uid;
		public string name;
		public string status;
		/// <summary>
		/// chips is sent as a raw unsigned count with no scaling applied here, so any display
		/// adjustment is left to the caller.
		/// </summary>
		public ulong chips;
		public string country;
		public sbyte country_offset;
		public ushort tournament_headdress;
		public uint like;

		public profile_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUTF(this.name);
			w.WriteUTF(this.status);
			w.WriteUnsignedInt64(this.chips);
			w.WriteUTF(this.country);
			// country_offset is an sbyte, written with WriteInt8 and read with ReadInt8, so
			// negative offsets keep their sign across the round trip.
			w.WriteInt8(this.country_offset);
			w.WriteUnsignedInt16(this.tournament_headdress);
			w.WriteUnsignedInt(this.like);
		}

		public new static profile_info UnPack (ByteArray reader)
		{
			profile_info result = new profile_info();
			result.uid = reader.ReadUnsignedInt32();
			result.name = reader.ReadUTFBytes();
			result.status = reader.ReadUTFBytes();
			result.chips = reader.ReadUnsignedInt64();
			result.country = reader.ReadUTFBytes();
			result.country_offset = reader.ReadInt8();
			result.tournament_headdress = reader.ReadUnsignedInt16();
			result.like = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
