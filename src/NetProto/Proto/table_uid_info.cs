/*
 * Holds a table id and a uid as two 32-bit values, table id first. Pack and UnPack use only these
 * two fields, in that order.
 */
using NetProto;
namespace NetProto.Proto
{
	//单独一个牌桌ID和一个UID的结构,用于多种情况 02-8
	///牌桌唯一ID
	///UID
	public class table_uid_info : NetBase
	{
		public uint tid;
		public uint uid;

		public table_uid_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.tid);
			w.WriteUnsignedInt(this.uid);
		}

		public new static table_uid_info UnPack (ByteArray reader)
		{
			table_uid_info result = new table_uid_info();
			result.tid = reader.ReadUnsignedInt32();
			result.uid = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
