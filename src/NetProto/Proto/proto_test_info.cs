/*
 * Packs and unpacks one record holding each kind of value the ByteArray methods here handle:
 * unsigned and signed integers of 8, 16, 32 and 64 bits, booleans, strings, a byte block and a
 * list of nested items. UnPack reads the fields in exactly the order Pack writes them, so
 * comparing a round-tripped copy field by field checks each read against its matching write.
 */
using NetProto;
namespace NetProto.Proto
{
	//proto_test_info 99-2
	public class proto_test_info : NetBase
	{
		/// <summary>
		/// Each integer width has a min, max and normal field, kept in that order on the wire.
		/// </summary>
		public byte u8_min;
		public byte u8_max;
		public byte u8_normal;
		public ushort u16_min;
		public ushort u16_max;
		public ushort u16_normal;
		public uint u32_min;
		public uint u32_max;
		public uint u32_normal;
		public ulong u64_min;
		public ulong u64_max;
		public ulong u64_normal;
		/// <summary>
		/// Signed fields use sbyte, short, int and long, so a minimum can be negative, such as -128
		/// in s8_min.
		/// </summary>
		public sbyte s8_min;
		public sbyte s8_max;
		public sbyte s8_normal;
		public short s16_min;
		public short s16_max;
		public short s16_normal;
		public int s32_min;
		public int s32_max;
		public int s32_normal;
		public long s64_min;
		public long s64_max;
		public long s64_normal;
		public bool bool_true;
		public bool bool_false;
		/// <summary>
		/// s and s_null both go through WriteUTF and ReadUTFBytes, so they share one string
		/// framing.
		/// </summary>
		public string s;
		public string s_null;
		public byte[] array_of_bytes;
		public proto_test_info_item[] list;

		public proto_test_info() {}

		/// <summary>
		/// Covers each wire type at its minimum, maximum and a middle value, plus empty and filled
		/// strings, a raw byte block and a nested list, for round-trip checks.
		/// </summary>
		public override void Pack (ByteArray w)
		{
			// Unsigned fields are written first, from 8 to 64 bits, then the signed fields in the
			// same widths.
			w.WriteUnsignedInt8(this.u8_min);
			w.WriteUnsignedInt8(this.u8_max);
			w.WriteUnsignedInt8(this.u8_normal);
			w.WriteUnsignedInt16(this.u16_min);
			w.WriteUnsignedInt16(this.u16_max);
			w.WriteUnsignedInt16(this.u16_normal);
			w.WriteUnsignedInt(this.u32_min);
			w.WriteUnsignedInt(this.u32_max);
			w.WriteUnsignedInt(this.u32_normal);
			w.WriteUnsignedInt64(this.u64_min);
			w.WriteUnsignedInt64(this.u64_max);
			w.WriteUnsignedInt64(this.u64_normal);
			w.WriteInt8(this.s8_min);
			w.WriteInt8(this.s8_max);
			w.WriteInt8(this.s8_normal);
			w.WriteInt16(this.s16_min);
			w.WriteInt16(this.s16_max);
			w.WriteInt16(this.s16_normal);
			w.WriteInt32(this.s32_min);
			w.WriteInt32(this.s32_max);
			w.WriteInt32(this.s32_normal);
			w.WriteInt64(this.s64_min);
			w.WriteInt64(this.s64_max);
			w.WriteInt64(this.s64_normal);
			// Booleans come after all the integers and before the strings.
			w.WriteBoolean(this.bool_true);
			w.WriteBoolean(this.bool_false);
			w.WriteUTF(this.s);
			w.WriteUTF(this.s_null);
			// The byte block is written by WriteBytes and read by ReadBytes, so it uses that
			// pair's own framing rather than the 16-bit count used for the list.
			w.WriteBytes(this.array_of_bytes);
			// list must not be null.
			w.WriteUnsignedInt16((ushort)this.list.Length);
			for (int i = 0; i < this.list.Length; i++) {
				this.list[i].Pack(w);
			}
		}

		/// <summary>
		/// Any change in the order or width of a read here shifts every field after it.
		/// </summary>
		public new static proto_test_info UnPack (ByteArray reader)
		{
			proto_test_info result = new proto_test_info();
			result.u8_min = reader.ReadUnsignedInt8();
			result.u8_max = reader.ReadUnsignedInt8();
			result.u8_normal = reader.ReadUnsignedInt8();
			result.u16_min = reader.ReadUnsignedInt16();
			result.u16_max = reader.ReadUnsignedInt16();
			result.u16_normal = reader.ReadUnsignedInt16();
			result.u32_min = reader.ReadUnsignedInt32();
			result.u32_max = reader.ReadUnsignedInt32();
			result.u32_normal = reader.ReadUnsignedInt32();
			result.u64_min = reader.ReadUnsignedInt64();
			result.u64_max = reader.ReadUnsignedInt64();
			result.u64_normal = reader.ReadUnsignedInt64();
			// The signed reads keep the sign: a byte 0x80 read as signed gives -128, while an
			// unsigned read would give 128.
			result.s8_min = reader.ReadInt8();
			result.s8_max = reader.ReadInt8();
			result.s8_normal = reader.ReadInt8();
			result.s16_min = reader.ReadInt16();
			result.s16_max = reader.ReadInt16();
			result.s16_normal = reader.ReadInt16();
			result.s32_min = reader.ReadInt32();
			result.s32_max = reader.ReadInt32();
			result.s32_normal = reader.ReadInt32();
			result.s64_min = reader.ReadInt64();
			result.s64_max = reader.ReadInt64();
			result.s64_normal = reader.ReadInt64();
			result.bool_true = reader.ReadBoolean();
			result.bool_false = reader.ReadBoolean();
			result.s = reader.ReadUTFBytes();
			result.s_null = reader.ReadUTFBytes();
			// Must stay paired with WriteBytes in Pack.
			result.array_of_bytes = reader.ReadBytes();
			// The list count comes only after the byte block, so ReadBytes must consume exactly
			// what WriteBytes wrote.
			ushort list_size = reader.ReadUnsignedInt16();
			result.list = new proto_test_info_item[list_size];
			// Each nested item reads its own bytes in turn, leaving the reader just past the last
			// item.
			for (int i = 0; i < list_size; i++) {
				result.list[i] = proto_test_info_item.UnPack(reader);
			}
			return result;
		}

	}
}
