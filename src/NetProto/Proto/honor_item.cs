/*
 * Packs four strings in a fixed order: name, acquisition date, short description and image URL.
 * The date travels as text rather than as a number, so no conversion happens in either method.
 */
using NetProto;
namespace NetProto.Proto
{
	//荣誉条目 36-46
	///荣誉名
	///获得时间
	///荣誉描述
	///图片url
	public class honor_item : NetBase
	{
		public string name;
		public string date_of_acquisition;
		public string short_desc;
		public string image_url;

		public honor_item() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUTF(this.name);
			w.WriteUTF(this.date_of_acquisition);
			w.WriteUTF(this.short_desc);
			w.WriteUTF(this.image_url);
		}

		public new static honor_item UnPack (ByteArray reader)
		{
			honor_item result = new honor_item();
			result.name = reader.ReadUTFBytes();
			result.date_of_acquisition = reader.ReadUTFBytes();
			result.short_desc = reader.ReadUTFBytes();
			result.image_url = reader.ReadUTFBytes();
			return result;
		}

	}
}
