/*
 * Carries a user profile of thirteen fields that mix strings, unsigned counters, 64-bit amounts
 * and two signed offsets. Pack writes them in declaration order and UnPack reads them back in the
 * same sequence, so the two lists must stay in step field for field. Strings sit at positions one,
 * two and eight, between the fixed-size numbers, so one string out of place would shift every
 * field after it.
 */
using System;

namespace NetProto.Proto
{
	public class holdem_user_profile : NetBase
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
		/// tip:uint32
		/// </summary>
		public uint uid;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint exp;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte level;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong chips;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint golds;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string country;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint team;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte vip;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong online_time;
	
		/// <summary>
		/// tip:int8
		/// </summary>
		public sbyte country_offset;
	
		/// <summary>
		/// tip:int32
		/// </summary>
		public int team_offset;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUTF(nickname);
			w.WriteUTF(status);
			w.WriteUnsignedInt(uid);
			w.WriteUnsignedInt(exp);
			w.WriteUnsignedInt8(level);
			w.WriteUnsignedInt64(chips);
			w.WriteUnsignedInt(golds);
			w.WriteUTF(country);
			w.WriteUnsignedInt(team);
			w.WriteUnsignedInt8(vip);
			w.WriteUnsignedInt64(online_time);
			// country_offset and team_offset are the only signed fields, and they are written with
			// the signed writers WriteInt8 and WriteInt32 rather than the unsigned ones.
			w.WriteInt8(country_offset);
			w.WriteInt32(team_offset);
		}
	
		public static holdem_user_profile UnPack(ByteArray reader)
		{
			holdem_user_profile _tMsg = new holdem_user_profile();
			
			_tMsg.nickname = reader.ReadUTFBytes();
			
			_tMsg.status = reader.ReadUTFBytes();
			
			_tMsg.uid = reader.ReadUnsignedInt32();
			
			_tMsg.exp = reader.ReadUnsignedInt32();
			
			_tMsg.level = reader.ReadUnsignedInt8();
			
			_tMsg.chips = reader.ReadUnsignedInt64();
			
			_tMsg.golds = reader.ReadUnsignedInt32();
			
			_tMsg.country = reader.ReadUTFBytes();
			
			_tMsg.team = reader.ReadUnsignedInt32();
			
			_tMsg.vip = reader.ReadUnsignedInt8();
			
			_tMsg.online_time = reader.ReadUnsignedInt64();
			
			// ReadInt8 returns the signed sbyte that country_offset needs, so the unsigned byte
			// reader used for level and vip would not fit here.
			_tMsg.country_offset = reader.ReadInt8();
			
			_tMsg.team_offset = reader.ReadInt32();
				
			return _tMsg;
		}
	}
}
