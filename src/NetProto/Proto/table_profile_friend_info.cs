/*
 * Links a table id and a uid with a one-byte status. It extends table_uid_info's layout by
 * appending that byte, so the first two fields are read the same way in both types.
 */
using NetProto;
namespace NetProto.Proto
{
	//包含profile_friend_info信息的牌桌结构,共用于多种牌桌uid直接关系信息结构 02-9
	///牌桌唯一ID
	///UID
	///uid与自己的好友状态
	public class table_profile_friend_info : NetBase
	{
		public uint tid;
		public uint uid;
		public byte status;

		public table_profile_friend_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteUnsignedInt(this.uid);
			w.WriteUnsignedInt8(this.status);
		}

		public new static table_profile_friend_info UnPack (ByteArray reader)
		{
			table_profile_friend_info result = new table_profile_friend_info();
			result.tid = reader.ReadUnsignedInt32();
			result.uid = reader.ReadUnsignedInt32();
			result.status = reader.ReadUnsignedInt8();
			return result;
		}

	}
}
