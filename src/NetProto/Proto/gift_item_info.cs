/*
 * Carries one priced entry: a kind byte, an id byte and a 32-bit price. They are written and read
 * in that fixed order, so Pack output feeds UnPack directly.
 */
using NetProto;
namespace NetProto.Proto
{
	//礼物道具结构 18-9
	///0：道具商品列表
	///1：与赠送的道具类型对应的礼物列表
	///礼物个体ID或道具ID
	///礼物或道具的购买价格
	public class gift_item_info : NetBase
	{
		public byte type;
		/// <summary>
		/// id is a single byte, so its values run from 0 to 255.
		/// </summary>
		public byte id;
		public uint price;

		public gift_item_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt8(this.type);
			w.WriteUnsignedInt8(this.id);
			w.WriteUnsignedInt(this.price);
		}

		public new static gift_item_info UnPack (ByteArray reader)
		{
			gift_item_info result = new gift_item_info();
			result.type = reader.ReadUnsignedInt8();
			result.id = reader.ReadUnsignedInt8();
			result.price = reader.ReadUnsignedInt32();
			return result;
		}

	}
}
