/*
 * Carries a player's poker statistics as a flat sequence of fixed-width numbers, with one counted
 * byte list, best_hand_cards, in the middle. Pack and UnPack walk the same order. Every field
 * after the card list, from best_hand_game_id to cash_game_sit_n_go_pencentage, can only be
 * located once that list has been read in full. Signed and unsigned widths are paired per field,
 * so changing one side alone would shift every later field.
 */
using NetProto;
namespace NetProto.Proto
{
	//100145-德州扑克统计信息数据结构 33-8
	///被查看玩家的ID  UID
	///最终排名（-1 表示该类型未上榜）
	///榜单动态
	///玩家的筹码数量 （下排名大小排序）
	///手牌最好的牌型
	///手牌最好牌型的各张牌
	///手牌最好牌型的牌局
	///玩家最好的enger-earnings
	///玩家最好的enger-earnings牌局
	///个人比赛手牌玩的手数
	///个人比赛手牌赢的手数
	///手牌赢的手数占比	扩大100倍取整数	例如手牌赢占比30.32%表征为30	最大为100.00%=100
	///周涨落
	///cash-game or sitngo1比赛比例扩大100倍取整数存储
	public class texaspoker_stats_info : NetBase
	{
		public uint uid;
		public uint rank;
		/// <summary>
		/// offset is a signed 32-bit value, unlike rank, so it can carry negative values.
		/// </summary>
		public int offset;
		public long chips;
		public byte best_hand_type;
		public byte[] best_hand_cards;
		public long best_hand_game_id;
		public long biggest_earnings;
		public long biggest_earnings_game_id;
		public uint hands_played;
		public uint hands_won;
		public byte hands_won_pencentage;
		public long weekly_earnings;
		public byte cash_game_sit_n_go_pencentage;

		public texaspoker_stats_info() {}

		public override void Pack (ByteArray w)
		{
			w.WriteUnsignedInt(this.uid);
			w.WriteUnsignedInt(this.rank);
			w.WriteInt32(this.offset);
			w.WriteInt64(this.chips);
			w.WriteUnsignedInt8(this.best_hand_type);
			// best_hand_cards must be non-null; its length is sent as a 16-bit count, followed by
			// one raw byte per card.
			w.WriteUnsignedInt16((ushort)this.best_hand_cards.Length);
			for (int i = 0; i < this.best_hand_cards.Length; i++) {
				w.WriteByte(this.best_hand_cards[i]);
			}
			w.WriteInt64(this.best_hand_game_id);
			w.WriteInt64(this.biggest_earnings);
			w.WriteInt64(this.biggest_earnings_game_id);
			w.WriteUnsignedInt(this.hands_played);
			w.WriteUnsignedInt(this.hands_won);
			// Both percentage bytes are packed as they are, with no rounding or range check here,
			// so any value from 0 to 255 passes through.
			w.WriteUnsignedInt8(this.hands_won_pencentage);
			w.WriteInt64(this.weekly_earnings);
			w.WriteUnsignedInt8(this.cash_game_sit_n_go_pencentage);
		}

		public new static texaspoker_stats_info UnPack (ByteArray reader)
		{
			texaspoker_stats_info result = new texaspoker_stats_info();
			result.uid = reader.ReadUnsignedInt32();
			result.rank = reader.ReadUnsignedInt32();
			result.offset = reader.ReadInt32();
			result.chips = reader.ReadInt64();
			result.best_hand_type = reader.ReadUnsignedInt8();
			ushort best_hand_cards_size = reader.ReadUnsignedInt16();
			result.best_hand_cards = new byte[best_hand_cards_size];
			for (int i = 0; i < best_hand_cards_size; i++) {
				result.best_hand_cards[i] = reader.ReadByte();
			}
			result.best_hand_game_id = reader.ReadInt64();
			result.biggest_earnings = reader.ReadInt64();
			result.biggest_earnings_game_id = reader.ReadInt64();
			result.hands_played = reader.ReadUnsignedInt32();
			result.hands_won = reader.ReadUnsignedInt32();
			result.hands_won_pencentage = reader.ReadUnsignedInt8();
			result.weekly_earnings = reader.ReadInt64();
			result.cash_game_sit_n_go_pencentage = reader.ReadUnsignedInt8();
			return result;
		}

	}
}
