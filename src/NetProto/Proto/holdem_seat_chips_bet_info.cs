/*
 * Carries a tid, a one-byte id and two 64-bit amounts, chips and bet, in that wire order for both
 * Pack and UnPack.
 */
using System;

namespace NetProto.Proto
{
	public class holdem_seat_chips_bet_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public byte id;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong chips;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong bet;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
			w.WriteUnsignedInt8(id);
			w.WriteUnsignedInt64(chips);
			w.WriteUnsignedInt64(bet);
		}
	
		public static holdem_seat_chips_bet_info UnPack(ByteArray reader)
		{
			holdem_seat_chips_bet_info _tMsg = new holdem_seat_chips_bet_info();
			
			_tMsg.tid = reader.ReadUnsignedInt32();
			
			// The one-byte id sits between the 32-bit tid and the 64-bit amounts, so its read must
			// stay in this place.
			_tMsg.id = reader.ReadUnsignedInt8();
			
			_tMsg.chips = reader.ReadUnsignedInt64();
			
			_tMsg.bet = reader.ReadUnsignedInt64();
				
			return _tMsg;
		}
	}
}
