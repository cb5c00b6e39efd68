/*
 * Has the same fields as holdem_seat_info plus a leading tid and a trailing country string. The
 * wire order is tid, sid, uid, chips, bet, action, name, country, and Pack writes and UnPack reads
 * in that order.
 */
using System;

namespace NetProto.Proto
{
	public class holdem_table_seat_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte sid;
	
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint uid;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong chips;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong bet;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte action;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string name;
	
		/// <summary>
		/// tip:string
		/// </summary>
		public string country;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
			w.WriteUnsignedInt8(sid);
			w.WriteUnsignedInt(uid);
			w.WriteUnsignedInt64(chips);
			w.WriteUnsignedInt64(bet);
			w.WriteUnsignedInt8(action);
			// Two strings end the record, name and then country, and swapping them in only one
			// method would silently exchange their values.
			w.WriteUTF(name);
			w.WriteUTF(country);
		}
	
		public static holdem_table_seat_info UnPack(ByteArray reader)
		{
			holdem_table_seat_info _tMsg = new holdem_table_seat_info();
			
			// tid is read first here, before sid, unlike holdem_seat_info, which starts with sid.
			_tMsg.tid = reader.ReadUnsignedInt32();
			
			_tMsg.sid = reader.ReadUnsignedInt8();
			
			_tMsg.uid = reader.ReadUnsignedInt32();
			
			_tMsg.chips = reader.ReadUnsignedInt64();
			
			_tMsg.bet = reader.ReadUnsignedInt64();
			
			_tMsg.action = reader.ReadUnsignedInt8();
			
			_tMsg.name = reader.ReadUTFBytes();
			
			_tMsg.country = reader.ReadUTFBytes();
				
			return _tMsg;
		}
	}
}
