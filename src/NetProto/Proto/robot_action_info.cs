/*
 * Carries a single command byte, cmd, written and read as one unsigned 8-bit value.
 */
using System;

namespace NetProto.Proto
{
	public class robot_action_info : NetBase
	{
		
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte cmd;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt8(cmd);
		}
	
		public static robot_action_info UnPack(ByteArray reader)
		{
			robot_action_info _tMsg = new robot_action_info();
			
			// cmd is limited to 0 through 255.
			_tMsg.cmd = reader.ReadUnsignedInt8();
				
			return _tMsg;
		}
	}
}
