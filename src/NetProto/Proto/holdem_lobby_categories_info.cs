/*
 * Bundles a notice string with a counted list of holdem_category records. This type only frames
 * the count and delegates each category to that type's own Pack and UnPack.
 */
using NetProto;
namespace NetProto.Proto
{
	//大厅类别扩展信息结构 31-4
	//公告内容，为UTF-8字符串，长度任意，最大1024，不含结尾x00
	//类别列表
	public class holdem_lobby_categories_info : NetBase
	{
		public string notice;
		public holdem_category[] list;

		public holdem_lobby_categories_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUTF(this.notice);
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		public new static holdem_lobby_categories_info UnPack (ByteArray reader)
		{
			holdem_lobby_categories_info result = new holdem_lobby_categories_info();
			result.notice = reader.ReadUTFBytes();
			ushort list_size = reader.ReadUnsignedInt16();
			// For example, a count of 2 allocates two slots and calls holdem_category.UnPack
			// twice, each call consuming an id, a name and a table list.
			result.list = new holdem_category[list_size];
			for (int i = 0; i < list_size; i++) {
				result.list[i] = holdem_category.UnPack(reader);
			}
			return result;
		}

	}
}
