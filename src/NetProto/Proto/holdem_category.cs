/*
 * Encodes one lobby category as a byte id, a name string, then a counted list of 32-bit table ids.
 * UnPack reads the fields back in exactly the order Pack wrote them.
 */
using NetProto;
namespace NetProto.Proto
{
	//大厅类别结构
	///类别ID
	///类别名称
	///类别下的牌桌ID列表
	public class holdem_category : NetBase
	{
		public byte cid;
		public string name;
		public uint[] tables;

		public holdem_category() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt8(this.cid);
			w.WriteUTF(this.name);
			w.WriteUnsignedInt16((ushort)this.tables.Length);
			for (int i = 0; i < this.tables.Length; i++) {
				w.WriteUnsignedInt(this.tables[i]);
			}
		}

		public new static holdem_category UnPack (ByteArray reader)
		{
			holdem_category result = new holdem_category();
			result.cid = reader.ReadUnsignedInt8();
			result.name = reader.ReadUTFBytes();
			ushort tables_size = reader.ReadUnsignedInt16();
			// A count of zero yields an empty array rather than null, so callers can iterate
			// tables without a null check.
			result.tables = new uint[tables_size];
			for (int i = 0; i < tables_size; i++) {
				result.tables[i] = reader.ReadUnsignedInt32();
			}
			return result;
		}

	}
}
