/*
 * Carries two strings, nickname then status, which Pack writes and UnPack reads in the same order.
 */
using System;

namespace NetProto.Proto
{
	public class profile_update_info : NetBase
	{
		
		/// <summary>
		/// tip:string
		/// </summary>
		public string nickname;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string status;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUTF(nickname);
			w.WriteUTF(status);
		}
	
		public static profile_update_info UnPack(ByteArray reader)
		{
			profile_update_info _tMsg = new profile_update_info();
			
			_tMsg.nickname = reader.ReadUTFBytes();
			
			// This read must follow the nickname read, matching Pack.
			_tMsg.status = reader.ReadUTFBytes();
				
			return _tMsg;
		}
	}
}
