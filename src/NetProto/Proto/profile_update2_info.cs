/*
 * Carries three strings, nickname, status and country, matching profile_update_info with country
 * appended at the end, and both methods keep that order.
 */
using System;

namespace NetProto.Proto
{
	public class profile_update2_info : NetBase
	{
		
		/// <summary>
		/// tip:string
		/// </summary>
		public string nickname;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string status;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string country;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUTF(nickname);
			w.WriteUTF(status);
			w.WriteUTF(country);
		}
	
		public static profile_update2_info UnPack(ByteArray reader)
		{
			profile_update2_info _tMsg = new profile_update2_info();
			
			_tMsg.nickname = reader.ReadUTFBytes();
			
			_tMsg.status = reader.ReadUTFBytes();
			
			// country is read last, after both strings that profile_update_info also carries.
			_tMsg.country = reader.ReadUTFBytes();
				
			return _tMsg;
		}
	}
}
