/*
 * Carries a tid, three 64-bit amounts (min, max and balance) and five yes/no flags named fold,
 * check, bet, call and raise. Pack writes all the numbers first and then the flags, and UnPack
 * reads them in exactly that order.
 */
using System;

namespace NetProto.Proto
{
	public class holdem_seat_action_info : NetBase
	{
		
		/// <summary>
		/// tip:uint32
		/// </summary>
		public uint tid;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong min;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong max;
	
		/// <summary>
		/// tip:uint64
		/// </summary>
		public ulong balance;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public bool fold;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public bool check;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public bool bet;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public bool call;
	
		/// <summary>
		/// tip:uint8
		/// </summary>
		public bool raise;
	
		public override void Pack(ByteArray w)
		{
			w.WriteUnsignedInt(tid);
			w.WriteUnsignedInt64(min);
			w.WriteUnsignedInt64(max);
			w.WriteUnsignedInt64(balance);
			// The flags go out after every numeric field, one WriteBoolean each, in the order
			// fold, check, bet, call, raise.
			w.WriteBoolean(fold);
			w.WriteBoolean(check);
			w.WriteBoolean(bet);
			w.WriteBoolean(call);
			w.WriteBoolean(raise);
		}
	
		public static holdem_seat_action_info UnPack(ByteArray reader)
		{
			holdem_seat_action_info _tMsg = new holdem_seat_action_info();
			
			_tMsg.tid = reader.ReadUnsignedInt32();
			
			_tMsg.min = reader.ReadUnsignedInt64();
			
			_tMsg.max = reader.ReadUnsignedInt64();
			
			_tMsg.balance = reader.ReadUnsignedInt64();
			
			// The flag reads must keep Pack's order, or each value would land in the wrong field
			// with no error raised.
			_tMsg.fold = reader.ReadBoolean();
			
			_tMsg.check = reader.ReadBoolean();
			
			_tMsg.bet = reader.ReadBoolean();
			
			_tMsg.call = reader.ReadBoolean();
			
			_tMsg.raise = reader.ReadBoolean();
				
			return _tMsg;
		}
	}
}
