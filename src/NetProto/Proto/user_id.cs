/*
 * Carries one unsigned 32-bit uid, which Pack writes and UnPack reads back into a new instance.
 */
using System;

namespace NetProto.Proto
{
	public class user_id : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint uid;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(uid);
		}
	
		public static user_id UnPack(ByteArray reader)
		{
			user_id _tMsg = new user_id();
			
			_tMsg.uid = reader.ReadUnsignedInt32();
				
			return _tMsg;
		}
	}
}
