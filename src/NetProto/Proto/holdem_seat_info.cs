/*
 * Holds one seat record: a byte sid, a 32-bit uid, 64-bit chips and bet, a byte action and a name
 * string. Pack and UnPack walk the fields in that order, with the string last.
 */
using System;

namespace NetProto.Proto
{
	public class holdem_seat_info : NetBase
	{
		
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte sid;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint uid;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong chips;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong bet;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte action;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string name;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt8(sid);
			w.WriteUnsignedInt(uid);
			w.WriteUnsignedInt64(chips);
			w.WriteUnsignedInt64(bet);
			w.WriteUnsignedInt8(action);
			// The name string comes after every fixed-size field.
			w.WriteUTF(name);
		}
	
		public static holdem_seat_info UnPack(ByteArray reader)
		{
			holdem_seat_info _tMsg = new holdem_seat_info();
			
			_tMsg.sid = reader.ReadUnsignedInt8();
			
			_tMsg.uid = reader.ReadUnsignedInt32();
			
			_tMsg.chips = reader.ReadUnsignedInt64();
			
			_tMsg.bet = reader.ReadUnsignedInt64();
			
			_tMsg.action = reader.ReadUnsignedInt8();
			
			// UnPack does not set NetMsgId, so it stays zero on the returned instance.
			_tMsg.name = reader.ReadUTFBytes();
				
			return _tMsg;
		}
	}
}
