/*
 * Carries a 32-bit unsigned tid and a 64-bit unsigned chips amount, in that order for both write
 * and read.
 */
using System;

namespace NetProto.Proto
{
	public class table_chips_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong chips;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
			w.WriteUnsignedInt64(chips);
		}
	
		public static table_chips_info UnPack(ByteArray reader)
		{
			table_chips_info _tMsg = new table_chips_info();
			
			_tMsg.tid = reader.ReadUnsignedInt32();
			
			// chips is read as 64 bits after the 32-bit tid.
			_tMsg.chips = reader.ReadUnsignedInt64();
				
			return _tMsg;
		}
	}
}
