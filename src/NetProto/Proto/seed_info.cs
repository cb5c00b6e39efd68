/*
 * Carries two signed 32-bit values, client_send_seed then client_receive_seed, packed and unpacked
 * in that order.
 */
using System;

namespace NetProto.Proto
{
	public class seed_info : NetBase
	{
		
		/// <summary>
		/// tip:int32
		/// </summary>
		public int client_send_seed;
	
		/// <summary>
		/// tip:int32
		/// </summary>
		public int client_receive_seed;
	
		public override void Pack(ByteArray w)
		{
			w.WriteInt32(client_send_seed);
			w.WriteInt32(client_receive_seed);
		}
	
		public static seed_info UnPack(ByteArray reader)
		{
			seed_info _tMsg = new seed_info();
			
			_tMsg.client_send_seed = reader.ReadInt32();
			
			// Swapping these two reads would exchange the send and receive values without any
			// error.
			_tMsg.client_receive_seed = reader.ReadInt32();
				
			return _tMsg;
		}
	}
}
