/*
 * Carries a 32-bit tid followed by a one-byte sid, and Pack and UnPack keep that order.
 */
using System;

namespace NetProto.Proto
{
	public class table_seat_id_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte sid;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
			w.WriteUnsignedInt8(sid);
		}
	
		public static table_seat_id_info UnPack(ByteArray reader)
		{
			table_seat_id_info _tMsg = new table_seat_id_info();
			
			_tMsg.tid = reader.ReadUnsignedInt32();
			
			// sid is a byte, so seat values range from 0 to 255.
			_tMsg.sid = reader.ReadUnsignedInt8();
				
			return _tMsg;
		}
	}
}
