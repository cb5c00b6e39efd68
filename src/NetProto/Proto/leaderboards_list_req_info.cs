/*
 * Carries three single-byte values, type, offset and limit, written and read in that order.
 */
using System;

namespace NetProto.Proto
{
	public class leaderboards_list_req_info : NetBase
	{
		
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte type;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte offset;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte limit;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt8(type);
			// offset and limit are bytes, so each is limited to 0 through 255 on the wire.
			w.WriteUnsignedInt8(offset);
			w.WriteUnsignedInt8(limit);
		}
	
		public static leaderboards_list_req_info UnPack(ByteArray reader)
		{
			leaderboards_list_req_info _tMsg = new leaderboards_list_req_info();
			
			_tMsg.type = reader.ReadUnsignedInt8();
			
			_tMsg.offset = reader.ReadUnsignedInt8();
			
			_tMsg.limit = reader.ReadUnsignedInt8();
				
			return _tMsg;
		}
	}
}
