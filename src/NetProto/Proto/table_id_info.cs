/*
 * Carries one unsigned 32-bit tid, written with WriteUnsignedInt and read with ReadUnsignedInt32.
 */
using System;

namespace NetProto.Proto
{
	public class table_id_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
		}
	
		public static table_id_info UnPack(ByteArray reader)
		{
			table_id_info _tMsg = new table_id_info();
			
			_tMsg.tid = reader.ReadUnsignedInt32();
				
			return _tMsg;
		}
	}
}
