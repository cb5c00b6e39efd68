/*
 * Requests an emoji at a table with two 32-bit values, table id first and emoji id second.
 * table_show_emoji_ack_info carries the same two ids with a seat byte between them.
 */
using NetProto;
namespace NetProto.Proto
{
	//表情发送请求 42-5
	//牌桌唯一ID
	///表情ID
	public class table_show_emoji_req_info : NetBase
	{
		public uint tid;
		public uint emoji_id;

		public table_show_emoji_req_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteUnsignedInt(this.emoji_id);
		}

		public new static table_show_emoji_req_info UnPack (ByteArray reader)
		{
			table_show_emoji_req_info result = new table_show_emoji_req_info();
			result.tid = reader.ReadUnsignedInt32();
			result.emoji_id = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
