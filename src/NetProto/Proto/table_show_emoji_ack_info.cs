/*
 * Reports which seat showed which emoji at a table, as tid, a one-byte seat number and an emoji
 * id. It uses the same tid and emoji_id as table_show_emoji_req_info, with the seat byte inserted
 * between them.
 */
using NetProto;
namespace NetProto.Proto
{
	//表情发送通知 42-6
	//牌桌唯一ID
	//座位号
	///表情ID
	public class table_show_emoji_ack_info : NetBase
	{
		public uint tid;
		public byte sid;
		public uint emoji_id;

		public table_show_emoji_ack_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteUnsignedInt8(this.sid);
			w.WriteUnsignedInt(this.emoji_id);
		}

		public new static table_show_emoji_ack_info UnPack (ByteArray reader)
		{
			table_show_emoji_ack_info result = new table_show_emoji_ack_info();
			result.tid = reader.ReadUnsignedInt32();
			result.sid = reader.ReadUnsignedInt8();
			result.emoji_id = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
