/*
 * Carries a one-byte tabletype, a 32-bit blind and two 64-bit buy-in bounds, and Pack and UnPack
 * keep the same field order.
 */
using System;

namespace NetProto.Proto
{
	public class holdem_join_table_req_info : NetBase
	{
		
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte tabletype;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint blind;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong buyin_min;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong buyin_max;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt8(tabletype);
			w.WriteUnsignedInt(blind);
			w.WriteUnsignedInt64(buyin_min);
			w.WriteUnsignedInt64(buyin_max);
		}
	
		public static holdem_join_table_req_info UnPack(ByteArray reader)
		{
			holdem_join_table_req_info _tMsg = new holdem_join_table_req_info();
			
			_tMsg.tabletype = reader.ReadUnsignedInt8();
			
			_tMsg.blind = reader.ReadUnsignedInt32();
			
			// No check ties buyin_min to buyin_max here, so both are copied exactly as read.
			_tMsg.buyin_min = reader.ReadUnsignedInt64();
			
			_tMsg.buyin_max = reader.ReadUnsignedInt64();
				
			return _tMsg;
		}
	}
}
