/*
 * Carries an integer code and a text message, and Pack and UnPack handle them in the same order,
 * code first.
 */
using System;

namespace NetProto.Proto
{
	public class error_info : NetBase
	{
		
		/// <summary>
		/// tip:int32
		/// </summary>
		public int code;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string msg;
	
		public override void Pack(ByteArray w)
		{
			w.WriteInt32(code);
			w.WriteUTF(msg);
		}
	
		public static error_info UnPack(ByteArray reader)
		{
			error_info _tMsg = new error_info();
			
			_tMsg.code = reader.ReadInt32();
			
			// This read must follow the code read, matching Pack's write order.
			_tMsg.msg = reader.ReadUTFBytes();
				
			return _tMsg;
		}
	}
}
