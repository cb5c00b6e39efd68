/*
 * Holds a gift request made of a 32-bit unsigned tid followed by three single-byte fields:
 * gift_type, gift_id and to_seat. Pack writes them in declaration order, and UnPack reads them
 * back in that same order.
 */
using System;

namespace NetProto.Proto
{
	public class gift_send_req_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte gift_type;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte gift_id;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte to_seat;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
			w.WriteUnsignedInt8(gift_type);
			w.WriteUnsignedInt8(gift_id);
			w.WriteUnsignedInt8(to_seat);
		}
	
		public static gift_send_req_info UnPack(ByteArray reader)
		{
			gift_send_req_info _tMsg = new gift_send_req_info();
			
			// The reads consume the stream in sequence, so reordering any read here without
			// changing Pack would shift every later field.
			_tMsg.tid = reader.ReadUnsignedInt32();
			
			_tMsg.gift_type = reader.ReadUnsignedInt8();
			
			_tMsg.gift_id = reader.ReadUnsignedInt8();
			
			_tMsg.to_seat = reader.ReadUnsignedInt8();
				
			return _tMsg;
		}
	}
}
