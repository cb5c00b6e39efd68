/*
 * Holds only a table id, so Pack writes one 32-bit value and UnPack reads exactly one back.
 */
using NetProto;
namespace NetProto.Proto
{
	//加入表成功后,广播结构 32-10
	///牌桌唯一ID
	public class lobby_join_table_succeed_info : NetBase
	{
		public uint tid;

		public lobby_join_table_succeed_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
		}

		public new static lobby_join_table_succeed_info UnPack (ByteArray reader)
		{
			lobby_join_table_succeed_info result = new lobby_join_table_succeed_info();
			result.tid = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
