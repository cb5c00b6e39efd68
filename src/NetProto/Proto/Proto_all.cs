/*
 * Serializes and deserializes fixed-layout binary messages for a card-table client: gifts, chip
 * tipping, text and voice chat, hold'em hand progress, leaderboards, weekly tournaments, uid and
 * avatar lists, an in-app store, table setup and buy-in. Each class derives from NetBase and
 * overrides Pack, which writes its public fields into a ByteArray in declaration order. Each class
 * also has a static UnPack that reads the same fields back in the same order from a reader whose
 * position advances with every read. Variable-length arrays are prefixed with a 16-bit count.
 * Composite messages call their item types' Pack and UnPack on the same buffer, so the caller must
 * pick the matching type before unpacking.
 */
namespace NetProto.Proto
{
//*********************************************************************
//gift_send_ack_info
//礼物礼物完成
//*********************************************************************
public class gift_send_ack_info:NetBase
{

	/// <summary>
	/// The field order here matches the write order in Pack and the read order in UnPack. Adding,
	/// removing or reordering a field changes the wire layout and must be done in all three places
	/// together.
	/// </summary>
	public uint tid;
	public byte gift_type;
	public byte gift_id;
	public byte from_seat;
	/// <summary>
	/// This field must be non-null before Pack, which reads its Length. It also needs to stay at or
	/// below 65535 entries, since the count is written as a ushort.
	/// </summary>
	public byte[] to_seats;
	public ulong balance;
	public gift_send_ack_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(gift_type);
		w.WriteUnsignedInt8(gift_id);
		w.WriteUnsignedInt8(from_seat);
		// The (ushort) cast keeps only the low 16 bits. Three seats writes 3, but 65537 seats
		// would write 1 while the loop still emits 65537 bytes, and the reader would then take one
		// seat and read the following bytes as balance.
		w.WriteUnsignedInt16((ushort)to_seats.Length);
		for (int i1=0;i1<to_seats.Length;i1++)
		{
			w.WriteUnsignedInt8(to_seats[i1]);
		}
		// balance follows the variable-length seat list, so its position depends on the count.
		// With two seats it starts right after the count and the two seat bytes.
		w.WriteUnsignedInt64(balance);
	}
	/// <summary>
	/// Builds a fresh object and fills it in Pack's order. Each read advances the shared reader, so
	/// nothing may be read out of sequence.
	/// </summary>
	public static gift_send_ack_info UnPack(ByteArray reader)
	{
		gift_send_ack_info item = new gift_send_ack_info();
		item.tid = reader.ReadUnsignedInt32();
		item.gift_type = reader.ReadUnsignedInt8();
		item.gift_id = reader.ReadUnsignedInt8();
		item.from_seat = reader.ReadUnsignedInt8();
		// A count of 0 produces an empty array rather than null, so to_seats.Length is usable on
		// any unpacked message.
		ushort size_to_seats = reader.ReadUnsignedInt16();
		item.to_seats = new byte[size_to_seats];
		for (int i1=0; i1<size_to_seats; i1++)
		{
			item.to_seats[i1] = reader.ReadUnsignedInt8();
		}
		item.balance = reader.ReadUnsignedInt64();
		return item;
	}
}//gift_send_ack_info
//*********************************************************************
//chips_send_req_info
//发起筹码打赏
//*********************************************************************
public class chips_send_req_info:NetBase
{

	public uint tid;
	public byte to_seat;
	/// <summary>
	/// chips is an unsigned 32-bit value, narrower than the 64-bit balance in gift_send_ack_info.
	/// An amount above uint.MaxValue cannot be expressed in this request.
	/// </summary>
	public uint chips;
	public chips_send_req_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(to_seat);
		w.WriteUnsignedInt(chips);
	}
	/// <summary>
	/// Reads tid, to_seat and chips in the same order Pack wrote them; the layout has no
	/// variable-length part, so every field has a fixed offset.
	/// </summary>
	public static chips_send_req_info UnPack(ByteArray reader)
	{
		chips_send_req_info item = new chips_send_req_info();
		item.tid = reader.ReadUnsignedInt32();
		item.to_seat = reader.ReadUnsignedInt8();
		item.chips = reader.ReadUnsignedInt32();
		return item;
	}
}//chips_send_req_info
//*********************************************************************
//chips_send_succeed_info
//通知桌上打赏成功
//*********************************************************************
public class chips_send_succeed_info:NetBase
{

	/// <summary>
	/// This keeps the leading tid and trailing 32-bit chips of chips_send_req_info but inserts
	/// from_seat before to_seat. Because the two layouts differ, each must be unpacked by its own
	/// type.
	/// </summary>
	public uint tid;
	public byte from_seat;
	public byte to_seat;
	public uint chips;
	public chips_send_succeed_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(from_seat);
		w.WriteUnsignedInt8(to_seat);
		w.WriteUnsignedInt(chips);
	}
	public static chips_send_succeed_info UnPack(ByteArray reader)
	{
		chips_send_succeed_info item = new chips_send_succeed_info();
		item.tid = reader.ReadUnsignedInt32();
		item.from_seat = reader.ReadUnsignedInt8();
		item.to_seat = reader.ReadUnsignedInt8();
		item.chips = reader.ReadUnsignedInt32();
		return item;
	}
}//chips_send_succeed_info
//*********************************************************************
//chips_send_failed_info
//通知打赏筹码失败
//*********************************************************************
public class chips_send_failed_info:NetBase
{

	/// <summary>
	/// msg is written first, so where remaining starts depends on how many bytes WriteUTF emits for
	/// the string.
	/// </summary>
	public string msg;
	// 提示内容 
	public int remaining;
	// 剩余筹码数，负数表示至少还差多少筹码才可以进行打赏 
	public chips_send_failed_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(msg);
		// remaining is the only signed 32-bit amount among the chip messages here. That signedness
		// is what lets it carry the negative values described on the field.
		w.WriteInt32(remaining);
	}
	public static chips_send_failed_info UnPack(ByteArray reader)
	{
		chips_send_failed_info item = new chips_send_failed_info();
		item.msg = reader.ReadUTFBytes();
		item.remaining = reader.ReadInt32();
		return item;
	}
}//chips_send_failed_info
//*********************************************************************
//text_chat_req_info
//文字聊天
//*********************************************************************
public class text_chat_req_info:NetBase
{

	/// <summary>
	/// The request and ack share tid, channel_id and text, but the ack inserts seat_id between tid
	/// and channel_id. The two are therefore not interchangeable on the wire.
	/// </summary>
	public uint tid;
	public byte channel_id;
	public string text;
	public text_chat_req_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		//新的通用包，带tid
		w.WriteUnsignedInt8(channel_id);
		// text is written last, so its variable length shifts no other field's offset.
		w.WriteUTF(text);
	}
	public static text_chat_req_info UnPack(ByteArray reader)
	{
		text_chat_req_info item = new text_chat_req_info();
		item.tid = reader.ReadUnsignedInt32();
		item.channel_id = reader.ReadUnsignedInt8();
		item.text = reader.ReadUTFBytes();
		return item;
	}
}//text_chat_req_info
//*********************************************************************
//text_chat_ack_info
//文字聊天
//*********************************************************************
public class text_chat_ack_info:NetBase
{

	public uint tid;
	/// <summary>
	/// seat_id sits between tid and channel_id. UnPack must read it in that slot, or channel_id
	/// would receive the seat value.
	/// </summary>
	public byte seat_id;
	public byte channel_id;
	public string text;
	public text_chat_ack_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		//新的通用包，带tid
		w.WriteUnsignedInt8(seat_id);
		w.WriteUnsignedInt8(channel_id);
		w.WriteUTF(text);
	}
	/// <summary>
	/// Mirrors Pack exactly: three fixed-width reads followed by one string read.
	/// </summary>
	public static text_chat_ack_info UnPack(ByteArray reader)
	{
		text_chat_ack_info item = new text_chat_ack_info();
		item.tid = reader.ReadUnsignedInt32();
		item.seat_id = reader.ReadUnsignedInt8();
		item.channel_id = reader.ReadUnsignedInt8();
		item.text = reader.ReadUTFBytes();
		return item;
	}
}//text_chat_ack_info
//*********************************************************************
//voice_chat_req_info
//语音聊天
//*********************************************************************
public class voice_chat_req_info:NetBase
{

	/// <summary>
	/// The layout matches text_chat_req_info, with voice_url in place of text. The bytes have the
	/// same shape, so only the message type being unpacked tells them apart.
	/// </summary>
	public uint tid;
	public byte channel_id;
	public string voice_url;
	public voice_chat_req_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		//新的通用包，带tid
		w.WriteUnsignedInt8(channel_id);
		w.WriteUTF(voice_url);
	}
	public static voice_chat_req_info UnPack(ByteArray reader)
	{
		voice_chat_req_info item = new voice_chat_req_info();
		item.tid = reader.ReadUnsignedInt32();
		item.channel_id = reader.ReadUnsignedInt8();
		item.voice_url = reader.ReadUTFBytes();
		return item;
	}
}//voice_chat_req_info
//*********************************************************************
//voice_chat_ack_info
//语音聊天
//*********************************************************************
public class voice_chat_ack_info:NetBase
{

	/// <summary>
	/// The layout matches text_chat_ack_info, with voice_url as the trailing string.
	/// </summary>
	public uint tid;
	public byte seat_id;
	public byte channel_id;
	public string voice_url;
	public voice_chat_ack_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		//新的通用包，带tid
		w.WriteUnsignedInt8(seat_id);
		w.WriteUnsignedInt8(channel_id);
		w.WriteUTF(voice_url);
	}
	/// <summary>
	/// The string read comes last, matching Pack, so every field before it is at a fixed offset.
	/// </summary>
	public static voice_chat_ack_info UnPack(ByteArray reader)
	{
		voice_chat_ack_info item = new voice_chat_ack_info();
		item.tid = reader.ReadUnsignedInt32();
		item.seat_id = reader.ReadUnsignedInt8();
		item.channel_id = reader.ReadUnsignedInt8();
		item.voice_url = reader.ReadUTFBytes();
		return item;
	}
}//voice_chat_ack_info
//*********************************************************************
//holdem_hand_start_info
//开始一手牌
//*********************************************************************
public class holdem_hand_start_info:NetBase
{

	public uint tid;
	public byte dealer_seat_id;
	/// <summary>
	/// blind is 32-bit, while every bet, balance and mainpot in this message is 64-bit. Widening or
	/// narrowing any one of them needs the same change in Pack and UnPack.
	/// </summary>
	public uint blind;
	public byte sb_seat_id;
	public ulong sb_seat_bet;
	public ulong sb_seat_balance;
	public byte bb_seat_id;
	public ulong bb_seat_bet;
	public ulong bb_seat_balance;
	public ulong mainpot;
	public holdem_hand_start_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(dealer_seat_id);
		w.WriteUnsignedInt(blind);
		w.WriteUnsignedInt8(sb_seat_id);
		// Each blind seat is written as a group of seat id, bet and balance. The big-blind group
		// repeats this shape right after the small-blind group.
		w.WriteUnsignedInt64(sb_seat_bet);
		w.WriteUnsignedInt64(sb_seat_balance);
		w.WriteUnsignedInt8(bb_seat_id);
		w.WriteUnsignedInt64(bb_seat_bet);
		w.WriteUnsignedInt64(bb_seat_balance);
		// mainpot is the final 64-bit field, read last in UnPack.
		w.WriteUnsignedInt64(mainpot);
	}
	public static holdem_hand_start_info UnPack(ByteArray reader)
	{
		holdem_hand_start_info item = new holdem_hand_start_info();
		item.tid = reader.ReadUnsignedInt32();
		item.dealer_seat_id = reader.ReadUnsignedInt8();
		item.blind = reader.ReadUnsignedInt32();
		item.sb_seat_id = reader.ReadUnsignedInt8();
		item.sb_seat_bet = reader.ReadUnsignedInt64();
		item.sb_seat_balance = reader.ReadUnsignedInt64();
		item.bb_seat_id = reader.ReadUnsignedInt8();
		item.bb_seat_bet = reader.ReadUnsignedInt64();
		item.bb_seat_balance = reader.ReadUnsignedInt64();
		item.mainpot = reader.ReadUnsignedInt64();
		return item;
	}
}//holdem_hand_start_info
//*********************************************************************
//holdem_preflop_info
//发手牌
//*********************************************************************
public class holdem_preflop_info:NetBase
{

	public uint tid;
	/// <summary>
	/// The two cards are single bytes written in order. Their encoding is not defined in this file.
	/// </summary>
	public byte card1;
	public byte card2;
	public holdem_preflop_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(card1);
		w.WriteUnsignedInt8(card2);
	}
	public static holdem_preflop_info UnPack(ByteArray reader)
	{
		holdem_preflop_info item = new holdem_preflop_info();
		item.tid = reader.ReadUnsignedInt32();
		item.card1 = reader.ReadUnsignedInt8();
		item.card2 = reader.ReadUnsignedInt8();
		return item;
	}
}//holdem_preflop_info
//*********************************************************************
//holdem_flop_info
//发翻牌
//*********************************************************************
public class holdem_flop_info:NetBase
{

	public uint tid;
	public byte card1;
	public byte card2;
	public byte card3;
	/// <summary>
	/// active_seat_id and mainpot follow the three cards in the same order used by the turn and
	/// river messages, which carry one card instead of three.
	/// </summary>
	public byte active_seat_id;
	public ulong mainpot;
	public holdem_flop_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(card1);
		w.WriteUnsignedInt8(card2);
		w.WriteUnsignedInt8(card3);
		w.WriteUnsignedInt8(active_seat_id);
		w.WriteUnsignedInt64(mainpot);
	}
	public static holdem_flop_info UnPack(ByteArray reader)
	{
		holdem_flop_info item = new holdem_flop_info();
		item.tid = reader.ReadUnsignedInt32();
		item.card1 = reader.ReadUnsignedInt8();
		item.card2 = reader.ReadUnsignedInt8();
		item.card3 = reader.ReadUnsignedInt8();
		item.active_seat_id = reader.ReadUnsignedInt8();
		item.mainpot = reader.ReadUnsignedInt64();
		return item;
	}
}//holdem_flop_info
//*********************************************************************
//holdem_turn_info
//发转牌
//*********************************************************************
public class holdem_turn_info:NetBase
{

	/// <summary>
	/// Each field is a single fixed-width value, so the whole message has a constant size.
	/// </summary>
	public uint tid;
	public byte card;
	public byte active_seat_id;
	public ulong mainpot;
	public holdem_turn_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(card);
		w.WriteUnsignedInt8(active_seat_id);
		w.WriteUnsignedInt64(mainpot);
	}
	public static holdem_turn_info UnPack(ByteArray reader)
	{
		holdem_turn_info item = new holdem_turn_info();
		item.tid = reader.ReadUnsignedInt32();
		item.card = reader.ReadUnsignedInt8();
		item.active_seat_id = reader.ReadUnsignedInt8();
		item.mainpot = reader.ReadUnsignedInt64();
		return item;
	}
}//holdem_turn_info
//*********************************************************************
//holdem_river_info
//发河牌
//*********************************************************************
public class holdem_river_info:NetBase
{

	/// <summary>
	/// The byte layout is identical to holdem_turn_info's. Either UnPack would accept the other's
	/// bytes, so the message type must be known before unpacking.
	/// </summary>
	public uint tid;
	public byte card;
	public byte active_seat_id;
	public ulong mainpot;
	public holdem_river_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(card);
		w.WriteUnsignedInt8(active_seat_id);
		w.WriteUnsignedInt64(mainpot);
	}
	public static holdem_river_info UnPack(ByteArray reader)
	{
		holdem_river_info item = new holdem_river_info();
		item.tid = reader.ReadUnsignedInt32();
		item.card = reader.ReadUnsignedInt8();
		item.active_seat_id = reader.ReadUnsignedInt8();
		item.mainpot = reader.ReadUnsignedInt64();
		return item;
	}
}//holdem_river_info
//*********************************************************************
//holdem_winner_info
//通知赢家信息
//*********************************************************************
public class holdem_winner_info:NetBase
{

	public uint tid;
	public byte sid;
	/// <summary>
	/// chips and total are both 64-bit and read in that order. Swapping them would still compile
	/// but would exchange the values.
	/// </summary>
	public ulong chips;
	public ulong total;
	public byte handtype;
	/// <summary>
	/// cards goes through WriteBytes and ReadBytes. Unlike the other byte arrays in this file, no
	/// 16-bit count is written in this class before it, so how its length is framed is decided
	/// inside ByteArray.
	/// </summary>
	public byte[] cards;
	public holdem_winner_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(sid);
		w.WriteUnsignedInt64(chips);
		w.WriteUnsignedInt64(total);
		w.WriteUnsignedInt8(handtype);
		w.WriteBytes(cards);
	}
	public static holdem_winner_info UnPack(ByteArray reader)
	{
		holdem_winner_info item = new holdem_winner_info();
		item.tid = reader.ReadUnsignedInt32();
		item.sid = reader.ReadUnsignedInt8();
		item.chips = reader.ReadUnsignedInt64();
		item.total = reader.ReadUnsignedInt64();
		item.handtype = reader.ReadUnsignedInt8();
		// This is the last read. Whatever ReadBytes consumes ends the message.
		item.cards = reader.ReadBytes();
		return item;
	}
}//holdem_winner_info
//*********************************************************************
//holdem_seat_cards_info
//向某个人发手牌，第二张为255时第一张为明牌
//*********************************************************************
public class holdem_seat_cards_info:NetBase
{

	public uint tid;
	/// <summary>
	/// sid names the seat the cards belong to; card1 and card2 follow in that order.
	/// </summary>
	public byte sid;
	public byte card1;
	public byte card2;
	public holdem_seat_cards_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt8(sid);
		w.WriteUnsignedInt8(card1);
		w.WriteUnsignedInt8(card2);
	}
	public static holdem_seat_cards_info UnPack(ByteArray reader)
	{
		holdem_seat_cards_info item = new holdem_seat_cards_info();
		item.tid = reader.ReadUnsignedInt32();
		item.sid = reader.ReadUnsignedInt8();
		item.card1 = reader.ReadUnsignedInt8();
		item.card2 = reader.ReadUnsignedInt8();
		return item;
	}
}//holdem_seat_cards_info
//*********************************************************************
//uids_list_info
//uid列表
//*********************************************************************
public class uids_list_info:NetBase
{

	/// <summary>
	/// These 32-bit values are prefixed by a 16-bit count. An empty list packs as just the count 0
	/// and unpacks to an empty array.
	/// </summary>
	public uint[] list;
	public uids_list_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			w.WriteUnsignedInt(list[i1]);
		}
	}
	public static uids_list_info UnPack(ByteArray reader)
	{
		uids_list_info item = new uids_list_info();
		// The count decides both the array size and the number of 32-bit reads. For a count of 3,
		// the loop reads three values.
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new uint[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			item.list[i1] = reader.ReadUnsignedInt32();
		}
		return item;
	}
}//uids_list_info
//*********************************************************************
//holdem_leaderboards_by_chips_item
//排行榜某行
//*********************************************************************
public class holdem_leaderboards_by_chips_item:NetBase
{

	/// <summary>
	/// rank is a single byte here, 0 to 255, while holdem_leaderboards_by_chips_myinfo uses a
	/// 32-bit rank.
	/// </summary>
	public byte rank;
	public uint uid;
	public string name;
	public string status;
	/// <summary>
	/// chips is signed 64-bit and offset is signed 32-bit, so both may be negative.
	/// </summary>
	public long chips;
	public int offset;
	public holdem_leaderboards_by_chips_item()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt8(rank);
		w.WriteUnsignedInt(uid);
		// name and status are consecutive strings. The positions of chips and offset depend on
		// their encoded lengths.
		w.WriteUTF(name);
		w.WriteUTF(status);
		w.WriteInt64(chips);
		w.WriteInt32(offset);
	}
	public static holdem_leaderboards_by_chips_item UnPack(ByteArray reader)
	{
		holdem_leaderboards_by_chips_item item = new holdem_leaderboards_by_chips_item();
		item.rank = reader.ReadUnsignedInt8();
		item.uid = reader.ReadUnsignedInt32();
		item.name = reader.ReadUTFBytes();
		item.status = reader.ReadUTFBytes();
		item.chips = reader.ReadInt64();
		item.offset = reader.ReadInt32();
		return item;
	}
}//holdem_leaderboards_by_chips_item
//*********************************************************************
//holdem_leaderboards_by_chips_myinfo
//排行榜我自己的数据
//*********************************************************************
public class holdem_leaderboards_by_chips_myinfo:NetBase
{

	/// <summary>
	/// This rank is 32-bit, wider than the byte rank used in each list row.
	/// </summary>
	public uint rank;
	// 0="名次不存在。"
	public long chips;
	// 我所有的筹码数 
	public int offset;
	public holdem_leaderboards_by_chips_myinfo()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(rank);
		w.WriteInt64(chips);
		w.WriteInt32(offset);
	}
	public static holdem_leaderboards_by_chips_myinfo UnPack(ByteArray reader)
	{
		holdem_leaderboards_by_chips_myinfo item = new holdem_leaderboards_by_chips_myinfo();
		item.rank = reader.ReadUnsignedInt32();
		item.chips = reader.ReadInt64();
		item.offset = reader.ReadInt32();
		return item;
	}
}//holdem_leaderboards_by_chips_myinfo
//*********************************************************************
//holdem_leaderboards_list_by_chips_info
//排行榜
//*********************************************************************
public class holdem_leaderboards_list_by_chips_info:NetBase
{

	/// <summary>
	/// Pack needs both list and myinfo to be non-null, because it reads list.Length and calls
	/// myinfo.Pack.
	/// </summary>
	public holdem_leaderboards_by_chips_item[] list;
	public holdem_leaderboards_by_chips_myinfo myinfo;
	public holdem_leaderboards_list_by_chips_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			list[i1].Pack(w);
		}
		// myinfo is written after all rows, so UnPack reaches it only after every item has been
		// read.
		myinfo.Pack(w);
	}
	public static holdem_leaderboards_list_by_chips_info UnPack(ByteArray reader)
	{
		holdem_leaderboards_list_by_chips_info item = new holdem_leaderboards_list_by_chips_info();
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new holdem_leaderboards_by_chips_item[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			// Each item's UnPack moves the shared reader past that row before the next call.
			item.list[i1] = holdem_leaderboards_by_chips_item.UnPack(reader);
		}
		item.myinfo = holdem_leaderboards_by_chips_myinfo.UnPack(reader);
		return item;
	}
}//holdem_leaderboards_list_by_chips_info
//*********************************************************************
//holdem_weekly_tournament_list_by_individual_item
//个人周赛数据
//*********************************************************************
public class holdem_weekly_tournament_list_by_individual_item:NetBase
{

	/// <summary>
	/// rank is unsigned 32-bit and is followed by a signed 32-bit offset; both come before uid.
	/// </summary>
	public uint rank;
	// 0="暂无排名信息"
	public int offset;
	public uint uid;
	public string country;
	public string name;
	public string status;
	public long chips;
	public holdem_weekly_tournament_list_by_individual_item()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(rank);
		w.WriteInt32(offset);
		w.WriteUnsignedInt(uid);
		// country, name and status are written as three strings in this order and read back in the
		// same order.
		w.WriteUTF(country);
		w.WriteUTF(name);
		w.WriteUTF(status);
		w.WriteInt64(chips);
	}
	public static holdem_weekly_tournament_list_by_individual_item UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_by_individual_item item = new holdem_weekly_tournament_list_by_individual_item();
		item.rank = reader.ReadUnsignedInt32();
		item.offset = reader.ReadInt32();
		item.uid = reader.ReadUnsignedInt32();
		item.country = reader.ReadUTFBytes();
		item.name = reader.ReadUTFBytes();
		item.status = reader.ReadUTFBytes();
		item.chips = reader.ReadInt64();
		return item;
	}
}//holdem_weekly_tournament_list_by_individual_item
//*********************************************************************
//holdem_weekly_tournament_list_by_individual_info
//个人周赛
//*********************************************************************
public class holdem_weekly_tournament_list_by_individual_info:NetBase
{

	public ushort year;
	// 0="暂时无数据" 
	public byte week;
	// 本周、上周、上上周 
	public string remaining_time;
	/// <summary>
	/// my_rank, my_offset and my_chips use the same types as an item's rank, offset and chips:
	/// uint, int and long.
	/// </summary>
	public uint my_rank;
	// 我的排名 
	public int my_offset;
	// 我的升降 
	public long my_chips;
	// 我的筹码 
	public holdem_weekly_tournament_list_by_individual_item[] list;
	public holdem_weekly_tournament_list_by_individual_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		// year is written as a 16-bit value and week as a single byte, before the remaining_time
		// string.
		w.WriteUnsignedInt16(year);
		w.WriteUnsignedInt8(week);
		w.WriteUTF(remaining_time);
		w.WriteUnsignedInt(my_rank);
		w.WriteInt32(my_offset);
		w.WriteInt64(my_chips);
		// The list comes last, after the summary fields. With no entries, the message ends with a
		// zero count.
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			list[i1].Pack(w);
		}
	}
	public static holdem_weekly_tournament_list_by_individual_info UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_by_individual_info item = new holdem_weekly_tournament_list_by_individual_info();
		item.year = reader.ReadUnsignedInt16();
		item.week = reader.ReadUnsignedInt8();
		item.remaining_time = reader.ReadUTFBytes();
		item.my_rank = reader.ReadUnsignedInt32();
		item.my_offset = reader.ReadInt32();
		item.my_chips = reader.ReadInt64();
		// Each entry is unpacked by holdem_weekly_tournament_list_by_individual_item.UnPack, which
		// reads rank, offset, uid, three strings and chips.
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new holdem_weekly_tournament_list_by_individual_item[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			item.list[i1] = holdem_weekly_tournament_list_by_individual_item.UnPack(reader);
		}
		return item;
	}
}//holdem_weekly_tournament_list_by_individual_info
//*********************************************************************
//holdem_weekly_tournament_list_by_country_item
//国家周赛某项数据
//*********************************************************************
public class holdem_weekly_tournament_list_by_country_item:NetBase
{

	/// <summary>
	/// Each country row carries a 32-bit rank and a signed 32-bit offset, then the country string
	/// and 64-bit chips.
	/// </summary>
	public uint rank;
	public int offset;
	public string country;
	public long chips;
	public holdem_weekly_tournament_list_by_country_item()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(rank);
		w.WriteInt32(offset);
		w.WriteUTF(country);
		w.WriteInt64(chips);
	}
	public static holdem_weekly_tournament_list_by_country_item UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_by_country_item item = new holdem_weekly_tournament_list_by_country_item();
		item.rank = reader.ReadUnsignedInt32();
		item.offset = reader.ReadInt32();
		item.country = reader.ReadUTFBytes();
		item.chips = reader.ReadInt64();
		return item;
	}
}//holdem_weekly_tournament_list_by_country_item
//*********************************************************************
//holdem_weekly_tournament_list_by_country_info
//国家周赛
//*********************************************************************
public class holdem_weekly_tournament_list_by_country_info:NetBase
{

	public ushort year;
	// 0="暂时无数据" 
	public byte week;
	// 本周、上周、上上周 
	public string remaining_time;
	/// <summary>
	/// my_country_rank is a byte and my_country_offset an sbyte (-128 to 127), narrower than the
	/// uint rank and int offset in each country item. A value taken from an item has to fit these
	/// ranges before it is stored here.
	/// </summary>
	public byte my_country_rank;
	public long my_country_chips;
	public sbyte my_country_offset;
	public holdem_weekly_tournament_list_by_country_item[] list;
	public holdem_weekly_tournament_list_by_country_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt16(year);
		w.WriteUnsignedInt8(week);
		w.WriteUTF(remaining_time);
		w.WriteUnsignedInt8(my_country_rank);
		w.WriteInt64(my_country_chips);
		// The signed 8-bit write keeps a negative value such as -3 within a single byte, and
		// ReadInt8 in UnPack restores it.
		w.WriteInt8(my_country_offset);
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			list[i1].Pack(w);
		}
	}
	public static holdem_weekly_tournament_list_by_country_info UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_by_country_info item = new holdem_weekly_tournament_list_by_country_info();
		item.year = reader.ReadUnsignedInt16();
		item.week = reader.ReadUnsignedInt8();
		item.remaining_time = reader.ReadUTFBytes();
		item.my_country_rank = reader.ReadUnsignedInt8();
		item.my_country_chips = reader.ReadInt64();
		// This must stay a signed read to match WriteInt8 in Pack.
		item.my_country_offset = reader.ReadInt8();
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new holdem_weekly_tournament_list_by_country_item[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			item.list[i1] = holdem_weekly_tournament_list_by_country_item.UnPack(reader);
		}
		return item;
	}
}//holdem_weekly_tournament_list_by_country_info
//*********************************************************************
//holdem_weekly_tournament_list_by_individual_req_info
//个人周赛
//*********************************************************************
public class holdem_weekly_tournament_list_by_individual_req_info:NetBase
{

	/// <summary>
	/// offset is 32-bit and limit is a byte, so one request can name at most 255 as its limit.
	/// </summary>
	public uint offset;
	public byte limit;
	public holdem_weekly_tournament_list_by_individual_req_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(offset);
		w.WriteUnsignedInt8(limit);
	}
	public static holdem_weekly_tournament_list_by_individual_req_info UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_by_individual_req_info item = new holdem_weekly_tournament_list_by_individual_req_info();
		item.offset = reader.ReadUnsignedInt32();
		item.limit = reader.ReadUnsignedInt8();
		return item;
	}
}//holdem_weekly_tournament_list_by_individual_req_info
//*********************************************************************
//holdem_weekly_tournament_list_by_country_req_info
//国家周赛
//*********************************************************************
public class holdem_weekly_tournament_list_by_country_req_info:NetBase
{

	/// <summary>
	/// The country string comes first, then offset as a byte. Unlike the individual request's
	/// 32-bit offset, values above 255 cannot be sent here.
	/// </summary>
	public string country;
	public byte offset;
	public byte limit;
	public holdem_weekly_tournament_list_by_country_req_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(country);
		w.WriteUnsignedInt8(offset);
		w.WriteUnsignedInt8(limit);
	}
	public static holdem_weekly_tournament_list_by_country_req_info UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_by_country_req_info item = new holdem_weekly_tournament_list_by_country_req_info();
		item.country = reader.ReadUTFBytes();
		item.offset = reader.ReadUnsignedInt8();
		item.limit = reader.ReadUnsignedInt8();
		return item;
	}
}//holdem_weekly_tournament_list_by_country_req_info
//*********************************************************************
//holdem_weekly_tournament_list_players_info
//周赛玩家列表
//*********************************************************************
public class holdem_weekly_tournament_list_players_info:NetBase
{

	/// <summary>
	/// This list uses the same item type as holdem_weekly_tournament_list_by_individual_info, but
	/// has no summary fields around it. The message is just a count followed by the rows.
	/// </summary>
	public holdem_weekly_tournament_list_by_individual_item[] list;
	public holdem_weekly_tournament_list_players_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			list[i1].Pack(w);
		}
	}
	public static holdem_weekly_tournament_list_players_info UnPack(ByteArray reader)
	{
		holdem_weekly_tournament_list_players_info item = new holdem_weekly_tournament_list_players_info();
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new holdem_weekly_tournament_list_by_individual_item[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			item.list[i1] = holdem_weekly_tournament_list_by_individual_item.UnPack(reader);
		}
		return item;
	}
}//holdem_weekly_tournament_list_players_info
//*********************************************************************
//avatar_list_info
//avatar列表
//*********************************************************************
public class avatar_list_info:NetBase
{

	public uint[] list;
	public avatar_list_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		// This is the same wire shape as uids_list_info, so the bytes alone do not show which of
		// the two was sent.
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			w.WriteUnsignedInt(list[i1]);
		}
	}
	public static avatar_list_info UnPack(ByteArray reader)
	{
		avatar_list_info item = new avatar_list_info();
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new uint[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			item.list[i1] = reader.ReadUnsignedInt32();
		}
		return item;
	}
}//avatar_list_info
//*********************************************************************
//iap_store_item
//商品列表
//*********************************************************************
public class iap_store_item:NetBase
{

	/// <summary>
	/// All six fields are strings, including price, so no numeric conversion happens in Pack or
	/// UnPack.
	/// </summary>
	public string sku;
	public string short_name;
	public string full_name;
	public string desc;
	public string price;
	public string img;
	public iap_store_item()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(sku);
		w.WriteUTF(short_name);
		w.WriteUTF(full_name);
		w.WriteUTF(desc);
		w.WriteUTF(price);
		w.WriteUTF(img);
	}
	public static iap_store_item UnPack(ByteArray reader)
	{
		iap_store_item item = new iap_store_item();
		item.sku = reader.ReadUTFBytes();
		item.short_name = reader.ReadUTFBytes();
		item.full_name = reader.ReadUTFBytes();
		item.desc = reader.ReadUTFBytes();
		item.price = reader.ReadUTFBytes();
		item.img = reader.ReadUTFBytes();
		return item;
	}
}//iap_store_item
//*********************************************************************
//iap_store_list_info
//商品列表
//*********************************************************************
public class iap_store_list_info:NetBase
{

	/// <summary>
	/// notice is written before the count, so the sku list begins after that string's
	/// variable-length encoding.
	/// </summary>
	public string notice;
	public iap_store_item[] skus;
	public iap_store_list_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(notice);
		w.WriteUnsignedInt16((ushort)skus.Length);
		for (int i1=0;i1<skus.Length;i1++)
		{
			// Each store item's Pack writes its six strings into the same buffer in turn.
			skus[i1].Pack(w);
		}
	}
	public static iap_store_list_info UnPack(ByteArray reader)
	{
		iap_store_list_info item = new iap_store_list_info();
		item.notice = reader.ReadUTFBytes();
		ushort size_skus = reader.ReadUnsignedInt16();
		item.skus = new iap_store_item[size_skus];
		for (int i1=0; i1<size_skus; i1++)
		{
			item.skus[i1] = iap_store_item.UnPack(reader);
		}
		return item;
	}
}//iap_store_list_info
//*********************************************************************
//iap_store_checkout_req_info
//发起iap购买请求
//*********************************************************************
public class iap_store_checkout_req_info:NetBase
{

	/// <summary>
	/// sku, price and currency_code are all strings, written and read in this order.
	/// </summary>
	public string sku;
	// 商品id 
	public string price;
	// 本地化价格数字 
	public string currency_code;
	// 美元等货币ISO-4217货币码 
	public iap_store_checkout_req_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(sku);
		w.WriteUTF(price);
		w.WriteUTF(currency_code);
	}
	public static iap_store_checkout_req_info UnPack(ByteArray reader)
	{
		iap_store_checkout_req_info item = new iap_store_checkout_req_info();
		item.sku = reader.ReadUTFBytes();
		item.price = reader.ReadUTFBytes();
		item.currency_code = reader.ReadUTFBytes();
		return item;
	}
}//iap_store_checkout_req_info
//*********************************************************************
//iap_store_checkout_ack_info
//返回uuid
//*********************************************************************
public class iap_store_checkout_ack_info:NetBase
{

	/// <summary>
	/// The payload is a single string, so UnPack performs exactly one string read.
	/// </summary>
	public string uuid;
	public iap_store_checkout_ack_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(uuid);
	}
	public static iap_store_checkout_ack_info UnPack(ByteArray reader)
	{
		iap_store_checkout_ack_info item = new iap_store_checkout_ack_info();
		item.uuid = reader.ReadUTFBytes();
		return item;
	}
}//iap_store_checkout_ack_info
//*********************************************************************
//iap_store_confirm_ack_info
//通知发票
//*********************************************************************
public class iap_store_confirm_ack_info:NetBase
{

	/// <summary>
	/// This has the same single-string shape as iap_store_checkout_ack_info. The two can only be
	/// told apart by the message type being unpacked.
	/// </summary>
	public string receipt;
	public iap_store_confirm_ack_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUTF(receipt);
	}
	public static iap_store_confirm_ack_info UnPack(ByteArray reader)
	{
		iap_store_confirm_ack_info item = new iap_store_confirm_ack_info();
		item.receipt = reader.ReadUTFBytes();
		return item;
	}
}//iap_store_confirm_ack_info
//*********************************************************************
//iap_store_receipt_item
//商品列表
//*********************************************************************
public class iap_store_receipt_item:NetBase
{

	/// <summary>
	/// The row is a 32-bit id followed by four strings. purchaseTime travels as a string, not as a
	/// numeric timestamp.
	/// </summary>
	public uint id;
	public string sku;
	public string name;
	public string price;
	public string purchaseTime;
	public iap_store_receipt_item()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(id);
		w.WriteUTF(sku);
		w.WriteUTF(name);
		w.WriteUTF(price);
		w.WriteUTF(purchaseTime);
	}
	public static iap_store_receipt_item UnPack(ByteArray reader)
	{
		iap_store_receipt_item item = new iap_store_receipt_item();
		item.id = reader.ReadUnsignedInt32();
		item.sku = reader.ReadUTFBytes();
		item.name = reader.ReadUTFBytes();
		item.price = reader.ReadUTFBytes();
		item.purchaseTime = reader.ReadUTFBytes();
		return item;
	}
}//iap_store_receipt_item
//*********************************************************************
//iap_store_receipt_item_detail
//商品列表详情
//*********************************************************************
public class iap_store_receipt_item_detail:NetBase
{

	/// <summary>
	/// This repeats iap_store_receipt_item's layout and adds one trailing string, purchaseToken.
	/// Reading a detail with the plain item's UnPack would leave that last string unread in the
	/// buffer.
	/// </summary>
	public uint id;
	public string sku;
	public string name;
	public string price;
	public string purchaseTime;
	public string purchaseToken;
	public iap_store_receipt_item_detail()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(id);
		w.WriteUTF(sku);
		w.WriteUTF(name);
		w.WriteUTF(price);
		w.WriteUTF(purchaseTime);
		w.WriteUTF(purchaseToken);
	}
	public static iap_store_receipt_item_detail UnPack(ByteArray reader)
	{
		iap_store_receipt_item_detail item = new iap_store_receipt_item_detail();
		item.id = reader.ReadUnsignedInt32();
		item.sku = reader.ReadUTFBytes();
		item.name = reader.ReadUTFBytes();
		item.price = reader.ReadUTFBytes();
		item.purchaseTime = reader.ReadUTFBytes();
		item.purchaseToken = reader.ReadUTFBytes();
		return item;
	}
}//iap_store_receipt_item_detail
//*********************************************************************
//iap_store_receipt_list_info
//商品列表
//*********************************************************************
public class iap_store_receipt_list_info:NetBase
{

	/// <summary>
	/// This list holds iap_store_receipt_item rows, not the detail variant, so purchaseToken is not
	/// carried here.
	/// </summary>
	public iap_store_receipt_item[] list;
	public iap_store_receipt_list_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt16((ushort)list.Length);
		for (int i1=0;i1<list.Length;i1++)
		{
			list[i1].Pack(w);
		}
	}
	public static iap_store_receipt_list_info UnPack(ByteArray reader)
	{
		iap_store_receipt_list_info item = new iap_store_receipt_list_info();
		ushort size_list = reader.ReadUnsignedInt16();
		item.list = new iap_store_receipt_item[size_list];
		for (int i1=0; i1<size_list; i1++)
		{
			item.list[i1] = iap_store_receipt_item.UnPack(reader);
		}
		return item;
	}
}//iap_store_receipt_list_info
//*********************************************************************
//holdem_init_table_info
//初始化牌桌信息
//*********************************************************************
public class holdem_init_table_info:NetBase
{

	public uint tid;
	public uint blind;
	public byte tax;
	public byte human_seat_id;
	/// <summary>
	/// size is a separate byte field. Nothing in Pack or UnPack checks it against seats.Length.
	/// </summary>
	public byte size;
	public ulong pot;
	public ulong call;
	public byte dealer_id;
	public byte current_seat_id;
	/// <summary>
	/// Pack needs seats, community_cards and cards to be non-null, because it reads each one's
	/// Length.
	/// </summary>
	public holdem_seat_info[] seats;
	public byte[] community_cards;
	public byte[] cards;
	public holdem_init_table_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt(blind);
		w.WriteUnsignedInt8(tax);
		w.WriteUnsignedInt8(human_seat_id);
		w.WriteUnsignedInt8(size);
		w.WriteUnsignedInt64(pot);
		w.WriteUnsignedInt64(call);
		w.WriteUnsignedInt8(dealer_id);
		w.WriteUnsignedInt8(current_seat_id);
		// Three count-prefixed arrays follow one another: seats, then community_cards, then cards.
		// Each count is written just before its own elements.
		w.WriteUnsignedInt16((ushort)seats.Length);
		for (int i1=0;i1<seats.Length;i1++)
		{
			// holdem_seat_info's own Pack writes each seat into the same buffer, so the
			// community-card count starts where the last seat ends.
			seats[i1].Pack(w);
		}
		w.WriteUnsignedInt16((ushort)community_cards.Length);
		for (int i1=0;i1<community_cards.Length;i1++)
		{
			w.WriteUnsignedInt8(community_cards[i1]);
		}
		w.WriteUnsignedInt16((ushort)cards.Length);
		for (int i1=0;i1<cards.Length;i1++)
		{
			w.WriteUnsignedInt8(cards[i1]);
		}
	}
	public static holdem_init_table_info UnPack(ByteArray reader)
	{
		holdem_init_table_info item = new holdem_init_table_info();
		item.tid = reader.ReadUnsignedInt32();
		item.blind = reader.ReadUnsignedInt32();
		item.tax = reader.ReadUnsignedInt8();
		item.human_seat_id = reader.ReadUnsignedInt8();
		item.size = reader.ReadUnsignedInt8();
		item.pot = reader.ReadUnsignedInt64();
		item.call = reader.ReadUnsignedInt64();
		item.dealer_id = reader.ReadUnsignedInt8();
		item.current_seat_id = reader.ReadUnsignedInt8();
		// With 4 seats, 3 community cards and 2 cards, this reads count 4 and four seat records,
		// then count 3 and three bytes, then count 2 and two bytes.
		ushort size_seats = reader.ReadUnsignedInt16();
		item.seats = new holdem_seat_info[size_seats];
		for (int i1=0; i1<size_seats; i1++)
		{
			item.seats[i1] = holdem_seat_info.UnPack(reader);
		}
		ushort size_community_cards = reader.ReadUnsignedInt16();
		item.community_cards = new byte[size_community_cards];
		for (int i1=0; i1<size_community_cards; i1++)
		{
			item.community_cards[i1] = reader.ReadUnsignedInt8();
		}
		ushort size_cards = reader.ReadUnsignedInt16();
		item.cards = new byte[size_cards];
		for (int i1=0; i1<size_cards; i1++)
		{
			item.cards[i1] = reader.ReadUnsignedInt8();
		}
		return item;
	}
}//holdem_init_table_info
//*********************************************************************
//table_buyin_info
//买入
//*********************************************************************
public class table_buyin_info:NetBase
{

	/// <summary>
	/// tid is 32-bit, then min, max and balance are 64-bit unsigned values packed in that order.
	/// Nothing here checks that min is no greater than max.
	/// </summary>
	public uint tid;
	public ulong min;
	public ulong max;
	public ulong balance;
	public table_buyin_info()
	{
	}
	public override void Pack(ByteArray w)
	{
		w.WriteUnsignedInt(tid);
		w.WriteUnsignedInt64(min);
		w.WriteUnsignedInt64(max);
		w.WriteUnsignedInt64(balance);
	}
	public static table_buyin_info UnPack(ByteArray reader)
	{
		table_buyin_info item = new table_buyin_info();
		item.tid = reader.ReadUnsignedInt32();
		item.min = reader.ReadUnsignedInt64();
		item.max = reader.ReadUnsignedInt64();
		item.balance = reader.ReadUnsignedInt64();
		return item;
	}
}//table_buyin_info
}
