/*
 * Carries one signed 32-bit id, written and read back as a single Int32.
 */
using System;

namespace NetProto.Proto
{
	public class auto_id : NetBase
	{
		
		/// <summary>
		/// tip:int32
		/// </summary>
		public int id;
	
		public override void Pack(ByteArray w)
		{
			w.WriteInt32(id);
		}
	
		public static auto_id UnPack(ByteArray reader)
		{
			// UnPack leaves NetMsgId at its default of zero.
			auto_id _tMsg = new auto_id();
			
			_tMsg.id = reader.ReadInt32();
				
			return _tMsg;
		}
	}
}
