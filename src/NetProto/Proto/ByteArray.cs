using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace NetProto.Proto
{
	/// <summary>
	/// The wire codec of every message: fixed-width numbers big-endian, a bool as one byte, a string
	/// as its 16-bit UTF-8 byte count then the bytes, a byte block as its 16-bit count then the bytes.
	/// Made empty to write a body, or over a received body to read it.
	/// </summary>
	public class ByteArray : IDisposable
	{
		readonly MemoryStream stream;
		readonly byte[] buffer = new byte[8];

		public ByteArray()
		{
			stream = new MemoryStream();
		}

		public ByteArray(byte[] data)
		{
			stream = new MemoryStream(data, false);
		}

		public byte[] ToArray()
		{
			return stream.ToArray();
		}

		public void Dispose()
		{
			stream.Dispose();
		}

		Span<byte> Next(int count)
		{
			if (stream.Read(buffer, 0, count) != count) throw new EndOfStreamException("message body ends too early");
			return buffer.AsSpan(0, count);
		}

		void Put(int count)
		{
			stream.Write(buffer, 0, count);
		}

		public void WriteUnsignedInt8(byte value) { buffer[0] = value; Put(1); }
		public byte ReadUnsignedInt8() { return Next(1)[0]; }

		public void WriteInt8(sbyte value) { WriteUnsignedInt8((byte)value); }
		public sbyte ReadInt8() { return (sbyte)ReadUnsignedInt8(); }

		public void WriteByte(byte value) { WriteUnsignedInt8(value); }
		public byte ReadByte() { return ReadUnsignedInt8(); }

		public void WriteBoolean(bool value) { WriteUnsignedInt8(value ? (byte)1 : (byte)0); }
		public bool ReadBoolean() { return ReadUnsignedInt8() != 0; }

		public void WriteUnsignedInt16(ushort value) { BinaryPrimitives.WriteUInt16BigEndian(buffer, value); Put(2); }
		public ushort ReadUnsignedInt16() { return BinaryPrimitives.ReadUInt16BigEndian(Next(2)); }

		public void WriteInt16(short value) { BinaryPrimitives.WriteInt16BigEndian(buffer, value); Put(2); }
		public short ReadInt16() { return BinaryPrimitives.ReadInt16BigEndian(Next(2)); }

		public void WriteUnsignedInt(uint value) { BinaryPrimitives.WriteUInt32BigEndian(buffer, value); Put(4); }
		public uint ReadUnsignedInt32() { return BinaryPrimitives.ReadUInt32BigEndian(Next(4)); }

		public void WriteInt32(int value) { BinaryPrimitives.WriteInt32BigEndian(buffer, value); Put(4); }
		public int ReadInt32() { return BinaryPrimitives.ReadInt32BigEndian(Next(4)); }

		public void WriteUnsignedInt64(ulong value) { BinaryPrimitives.WriteUInt64BigEndian(buffer, value); Put(8); }
		public ulong ReadUnsignedInt64() { return BinaryPrimitives.ReadUInt64BigEndian(Next(8)); }

		public void WriteInt64(long value) { BinaryPrimitives.WriteInt64BigEndian(buffer, value); Put(8); }
		public long ReadInt64() { return BinaryPrimitives.ReadInt64BigEndian(Next(8)); }

		/// <summary>
		/// A null block goes out as an empty one.
		/// </summary>
		public void WriteBytes(byte[] value)
		{
			if (value == null) value = new byte[0];
			if (value.Length > ushort.MaxValue) throw new ArgumentException("byte block longer than 65535");
			WriteUnsignedInt16((ushort)value.Length);
			stream.Write(value, 0, value.Length);
		}

		public byte[] ReadBytes()
		{
			byte[] value = new byte[ReadUnsignedInt16()];
			if (stream.Read(value, 0, value.Length) != value.Length) throw new EndOfStreamException("message body ends too early");
			return value;
		}

		/// <summary>
		/// A null string goes out as an empty one.
		/// </summary>
		public void WriteUTF(string value)
		{
			WriteBytes(Encoding.UTF8.GetBytes(value ?? string.Empty));
		}

		public string ReadUTFBytes()
		{
			return Encoding.UTF8.GetString(ReadBytes());
		}
	}
}
