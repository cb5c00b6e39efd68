/*
 * Carries a uuid string followed by an unsigned 32-bit uid.
 */
using System;

namespace NetProto.Proto
{
	public class user_snapshot : NetBase
	{
		
		/// <summary>
		/// tip:string
		/// </summary>
		public string uuid;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint uid;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUTF(uuid);
			w.WriteUnsignedInt(uid);
		}
	
		public static user_snapshot UnPack(ByteArray reader)
		{
			user_snapshot _tMsg = new user_snapshot();
			
			// The string comes first, so the uid read that follows depends on ReadUTFBytes
			// consuming exactly what WriteUTF wrote.
			_tMsg.uuid = reader.ReadUTFBytes();
			
			_tMsg.uid = reader.ReadUnsignedInt32();
				
			return _tMsg;
		}
	}
}
