/*
 * Defines the shared vocabulary of the poker networking layer: byte card ids numbered 1 to 52 in
 * four suit blocks of thirteen, enums for login method, hand ranking and seat action, and plain
 * data structs whose public fields carry lobby, table, hand, social, store and leaderboard
 * payloads. The structs hold no logic and nest one another as fields or arrays, for example
 * TableInitInfo holding SeatInfo entries and LobbyTable holding SeatPlayer entries. Two static
 * helpers turn numeric codes into display text: HandNameString for hand types and CardShortName
 * for card bytes.
 */
using UnityEngine;

namespace Solvirex.Dalrarix.Networking
{
	public class Proto
	{
		/// <summary>
		/// Zero means no card; it is also the default of any unset int card field below, and
		/// CardShortName returns an empty string for it.
		/// </summary>
		public const byte INVALID_CARD	= 0;

		/// <summary>
		/// Each suit takes a block of thirteen consecutive ids, ace first and king last, so suit
		/// index is (id - 1) / 13 (clubs 0, diamonds 1, hearts 2, spades 3) and rank is (id - 1) %
		/// 13 + 1. For example, HEART_5 = 31 gives (30) / 13 = 2 for hearts and 30 % 13 + 1 = 5.
		/// </summary>
		public const byte CLUB_A		= 1;
		public const byte CLUB_2		= 2;
		public const byte CLUB_3		= 3;
		public const byte CLUB_4		= 4;
		public const byte CLUB_5		= 5;
		public const byte CLUB_6		= 6;
		public const byte CLUB_7		= 7;
		public const byte CLUB_8		= 8;
		public const byte CLUB_9		= 9;
		public const byte CLUB_10		= 10;
		public const byte CLUB_JACK		= 11;
		public const byte CLUB_QUEEN	= 12;
		public const byte CLUB_KING		= 13;

		/// <summary>
		/// The diamond block starts at 13 * 1 + 1 = 14, right after the last club.
		/// </summary>
		public const byte DIAMOND_ACE	= 14;
		public const byte DIAMOND_2		= 15;
		public const byte DIAMOND_3		= 16;
		public const byte DIAMOND_4		= 17;
		public const byte DIAMOND_5		= 18;
		public const byte DIAMOND_6		= 19;
		public const byte DIAMOND_7		= 20;
		public const byte DIAMOND_8		= 21;
		public const byte DIAMOND_9		= 22;
		public const byte DIAMOND_10	= 23;
		public const byte DIAMOND_JACK	= 24;
		public const byte DIAMOND_QUEEN	= 25;
		public const byte DIAMOND_KING	= 26;

		public const byte HEART_ACE		= 27;
		public const byte HEART_2		= 28;
		public const byte HEART_3		= 29;
		public const byte HEART_4		= 30;
		public const byte HEART_5		= 31;
		public const byte HEART_6		= 32;
		public const byte HEART_7		= 33;
		public const byte HEART_8		= 34;
		public const byte HEART_9		= 35;
		public const byte HEART_10		= 36;
		public const byte HEART_JACK	= 37;
		public const byte HEART_QUEEN	= 38;
		public const byte HEART_KING	= 39;

		/// <summary>
		/// The spade king is the highest valid id; every byte from 53 to 255 has no card and falls
		/// to the empty-string branch of CardShortName.
		/// </summary>
		public const byte SPADE_ACE		= 40;
		public const byte SPADE_2		= 41;
		public const byte SPADE_3		= 42;
		public const byte SPADE_4		= 43;
		public const byte SPADE_5		= 44;
		public const byte SPADE_6		= 45;
		public const byte SPADE_7		= 46;
		public const byte SPADE_8		= 47;
		public const byte SPADE_9		= 48;
		public const byte SPADE_10		= 49;
		public const byte SPADE_JACK	= 50;
		public const byte SPADE_QUEEN	= 51;
		public const byte SPADE_KING	= 52;

		public enum LoginMethods
		{
			UUID,
			EMAIL
		}

		/// <summary>
		/// Values run from Invalid = 0 through RoyalFlush = 10 in standard poker order, so
		/// comparing the underlying ints ranks two hands. Inserting a member would shift every
		/// later number and break any stored or transmitted values.
		/// </summary>
		public enum HandType : int
		{
			Invalid,
			HighCard,
			Pair,
			TwoPair,
			ThreeOfAKind,
			Straight,
			Flush,
			FullHouse,
			FourOfAKind,
			StraightFlush,
			RoyalFlush
		}

		public struct ErrorInfo
		{
			public int code;
			public string msg;
		}

		public struct JsonData
		{
			public string data;
		}

		public struct LobbyCategoriesInfo
		{
			public LobbyCategory[] Categories;
		}

		/// <summary>
		/// The ids in tables have the same uint type as LobbyTable.tid.
		/// </summary>
		public struct LobbyCategory
		{
			public int cid;
			public string name;
			public uint[] tables;
		}

		/// <summary>
		/// Occupants appear twice: uids holds bare user ids, and players holds SeatPlayer records
		/// that also carry seat id and chip count.
		/// </summary>
		public struct LobbyTable
		{
			public uint tid;
			public int speed;
			public uint blind;
			public ulong buyin_min;
			public ulong buyin_max;
			public uint[] uids;
			public int size;
			public SeatPlayer[] players;
		}

		public struct Profile
		{
			public uint Uid;
			public string Name;
			public string Status;
			public ulong Chips;
			public string AvatarUrl;
			public CountryCodeAlpha3 Country;
			public int CountryOffset;
			public ushort TournamentHeadDress;
		}

		/// <summary>
		/// Card1 and Card2 are ints, although the card constants are bytes, so passing them to
		/// CardShortName needs an explicit cast. A seat whose cards were never filled in reads 0,
		/// which is INVALID_CARD. Action likewise defaults to Idle.
		/// </summary>
		public struct SeatInfo
		{
			public uint Tid;
			public int Id;
			public uint Uid;
			public string Name;
			public string Status;
			public ulong Chips;
			public string AvatarUrl;
			public int Card1;
			public int Card2;
			public bool SmallCardBacks;
			public ulong Bet;
			public SeatAction Action;
			public bool IsSmallBlind;
			public bool isBigBlind;
			public bool IsDealer;
			public CountryCodeAlpha3 Country;
		}

		public struct TexasPokerStage
		{
			public int level;
			public bool buyin_enable;
			public ulong buyin_min;
			public ulong buyin_max;
			public uint blind;
			public int player_level_required;
			public bool can_join;
			public string refuse_reason;
			public uint[] table_ids;
		}

		public struct TexasPokerStats
		{
			public uint uid;
			public uint Rank;
			public int Offset;
			public long Chips;
			public long WeeklyEarnings;
			public int[] BestHand;
			public string BestHandName;
			public long BestHandGameId;
			public long BiggestEarning;
			public long BiggestEarningGameId;
			public uint HandsPlayed;
			public uint HandsWon;
			public int HandsWonPercentage;
			public int CashGameSitNGoPercentage;
		}

		/// <summary>
		/// DealerSeatId, CurrentSeatId and HumanSeatId refer to the same seat numbering as
		/// SeatInfo.Id. Because this is a struct, a default instance has null Seats and
		/// CommunityCards arrays, so readers must handle null before indexing.
		/// </summary>
		public struct TableInitInfo
		{
			public uint Id;
			public uint Blind;
			public int Tax;
			public int HumanSeatId;
			public int Size;
			public ulong Pot;
			public ulong Call;
			public int DealerSeatId;
			public int CurrentSeatId;
			public SeatInfo[] Seats;
			public int[] CommunityCards;
			public int Card1;
			public int Card2;
		}

		public struct VisitorInfo
		{
			public uint tid;
			public bool isVisitor;
			public int[] idleSeats;
		}

		/// <summary>
		/// Declaration order fixes the underlying ints, Idle 0 through Call 5, and Idle is the
		/// value of any default SeatInfo.Action.
		/// </summary>
		public enum SeatAction : int
		{
			Idle,
			Fold,
			Check,
			Raise,
			Bet,
			Call
		}

		/// <summary>
		/// min and max are unsigned, so no negative amount can be carried. The can flags are
		/// separate bools that nothing here ties to min, max or chips.
		/// </summary>
		public struct SeatActionReqInfo
		{
			public uint tid;
			public ulong min;
			public ulong max;
			public ulong chips;
			public bool canFold;
			public bool canCheck;
			public bool canBet;
			public bool canCall;
			public bool canRaise;
		}

		public struct InboxList
		{
			public InboxListItem[] list;
		}

		/// <summary>
		/// amount is a byte, so it cannot exceed 255.
		/// </summary>
		public struct InboxListItem
		{
			public uint uid;
			public byte amount;
		}

		public struct FriendRequestInfo
		{
			public uint uid;
		}

		public struct InboxListDetail
		{
			public uint uid;
			public InboxListDetailItem[] list;
		}

		public struct InboxListDetailItem
		{
			public uint Uid;
			public string Message;
			public string create_date;
		}

		/// <summary>
		/// price is unsigned and 32-bit, narrower than the ulong balances used in
		/// SendGiftInfo.FromSeatBalance.
		/// </summary>
		public struct GiftItem
		{
			public int type;
			public int id;
			public uint price;
		}

		public struct GiftList
		{
			public uint tid;
			public GiftItem[] list;
		}

		public struct Gift
		{
			public int Type;
			public int Id;
			public string ImageUrl;
		}

		public struct EmojiInfo
		{
			public uint tid;
			public int sid;
			public uint emoji_id;
		}

		public struct ProfileHonorInfo
		{
			public uint uid;
			public ProfileHonorItem[] list;
		}

		public struct ProfileHonorItem
		{
			public string name;
			public string date_of_acquisition;
			public string short_desc;
			public string image_url;
		}

		public struct ProfileUpdateReqInfo
		{
			public string nickname;
			public string status;
			public CountryCodeAlpha3 country;
		}

		public struct ProfileFacebookPublicCommentsInfo 
		{
			public uint uid;
			public ProfileCommentItem[] list;
		}

		public struct ProfileCommentItem
		{
			public uint uid;
			public string create_date;
			public string txt;
		}

		public struct iap_store_list_info
		{
			public string notice;
			public iap_store_item[] skus;
		}

		public struct iap_store_item
		{
			public string sku;
			public string short_name;
			public string full_name;
			public string desc;
			public string price;
			public string img;
		}

		public struct iap_checkout_succeed_info
		{
			public string uuid;
		}

		public struct iap_confirm_succeed_info
		{
			public string receipt;
		}

		/// <summary>
		/// Amount is a uint while both balances are ulong, so a transfer is bounded by uint range
		/// even when the balances are larger. FromSeat and ToSeat are seat ids, not user ids.
		/// </summary>
		public struct SendChipsInfo
		{
			public int FromSeat;
			public int ToSeat;
			public uint Amount;
			public ulong FromSeatBalance;
			public ulong ToSeatBalance;
			public uint RemainingToday;
		}

		public struct SendGiftInfo
		{
			public uint Tid;
			public int FromSeat;
			public int[] ToSeats;
			public int Type;
			public int Id;
			public ulong FromSeatBalance;
		}

		public struct LeaderboardsByChipsInfo
		{
			public LeaderboardsByChipsItem[] list;
			public LeaderboardsByChipsMyinfo myinfo;
		}

		/// <summary>
		/// chips is a signed long here, whereas Profile.Chips is ulong. An unchecked cast of a
		/// negative value to ulong would wrap to a very large number.
		/// </summary>
		public struct LeaderboardsByChipsItem
		{
			public int rank;
			public uint uid;
			public string name;
			public string status;
			public int offset;
			public long chips;
			public CountryCodeAlpha3 country;
		}

		public struct LeaderboardsByChipsMyinfo
		{
			public uint rank;
			public long chips;
			public int offset;
		}

		public struct LeaderboardsWeeklyTournamentByCountryInfo
		{
			public string RemainingTime;
			public LeaderboardsWeeklyTournamentByCountryItem[] list;
			public LeaderboardsWeeklyTournamentByCountryMyInfo myinfo;
		}

		/// <summary>
		/// rank as a byte covers only 0 to 255, and offset as an sbyte covers only -128 to 127.
		/// These are narrower than the uint and int used for the same fields in the individual
		/// leaderboard.
		/// </summary>
		public struct LeaderboardsWeeklyTournamentByCountryItem
		{
			public byte rank;
			public sbyte offset;
			public CountryCodeAlpha3 country;
			public long won_chips;
			public long lost_chips;
		}

		public struct LeaderboardsWeeklyTournamentByCountryMyInfo
		{
			public byte rank;
			public CountryCodeAlpha3 country;
			public long won_chips;
			public long lost_chips;
		}

		public struct LeaderboardsWeeklyTournamentByIndividualInfo
		{
			public string RemainingTime;
			public LeaderboardsWeeklyTournamentByIndividualItem[] list;
			public LeaderboardsWeeklyTournamentByIndividualMyInfo myinfo;
		}

		public struct LeaderboardsWeeklyTournamentByIndividualItem
		{
			public uint uid;
			public CountryCodeAlpha3 country;
			public long won_chips;
			public long lost_chips;
			public string name;
			public string status;
			public uint rank;
			public int offset;
		}

		public struct LeaderboardsWeeklyTournamentByIndividualMyInfo
		{
			public uint rank;
			public int offset;
			public long won_chips;
			public long lost_chips;
		}

		/// <summary>
		/// handtype is stored as HandType, but HandNameString takes an int, so callers cast it.
		/// chips and total are separate ulong values.
		/// </summary>
		public struct Winner
		{
			public uint tid;
			public int seat;
			public ulong chips;
			public ulong total;
			public HandType handtype;
			public int[] cards;
		}

		public struct SeatChipsBetInfo
		{
			public uint tid;
			public int sid;
			public ulong chips;
			public ulong bet;
		}

		public struct SeatInfoUserProfileInfo
		{
			public uint tid;
			public uint uid;
			public string name;
			public uint like;
			public CountryCodeAlpha3 country;
			public ushort TournamentHeadDress;
		}

		public struct FlopInfo
		{
			public uint tid;
			public int card1;
			public int card2;
			public int card3;
			public ulong mainpot;
		}

		public struct TurnInfo
		{
			public uint tid;
			public int card;
			public ulong mainpot;
		}
		
		public struct RiverInfo
		{
			public uint tid;
			public int card;
			public ulong mainpot;
		}

		public struct HandStartInfo
		{
			public uint tid;
			public int dealer_seat_id;
			public uint blind;
			public int sb_seat_id;
			public ulong sb_seat_bet;
			public ulong sb_seat_chips;
			public int bb_seat_id;
			public ulong bb_seat_bet;
			public ulong bb_seat_chips;
			public ulong mainpot;
		}

		public struct BuyInInfo
		{
			public uint tid;
			public ulong min;
			public ulong max;
			public ulong balance;
		}

		public struct SeatPlayer
		{
			public int SeatId;
			public uint Uid;
			public string Name;
			public ulong Chips;
		}

		/// <summary>
		/// The int is cast to HandType with no range check; C# allows any int in an enum, so 0,
		/// negatives and anything above 10 match no case. For example, 7 maps to FullHouse and
		/// returns "Full House", while 11 reaches the fallback.
		/// </summary>
		public static string HandNameString(int id)
		{
			switch ((HandType)id) {
			case HandType.HighCard:
				return "High Card";
			case HandType.Pair:
				return "Pair";
			case HandType.TwoPair:
				return "Two Pair";
			case HandType.ThreeOfAKind:
				return "Three Of A Kind";
			case HandType.Straight:
				return "Straight";
			case HandType.Flush:
				return "Flush";
			case HandType.FullHouse:
				return "Full House";
			case HandType.FourOfAKind:
				return "Four Of A Kind";
			case HandType.StraightFlush:
				return "Straight Flush";
			case HandType.RoyalFlush:
				return "Royal Flush";
			}
			// This fallback also covers HandType.Invalid itself, since it has no case of its own.
			return "Invalid";
		}

		/// <summary>
		/// Each result is the suit symbol followed by the rank, with aces written as A and face
		/// cards as J, Q and K. For example, 37 gives "♥J", and 49 gives "♠10".
		/// </summary>
		public static string CardShortName(byte id)
		{
			switch (id) {
			case CLUB_A:		return "♣A";
			case CLUB_2:		return "♣2";
			case CLUB_3:		return "♣3";
			case CLUB_4:		return "♣4";
			case CLUB_5:		return "♣5";
			case CLUB_6:		return "♣6";
			case CLUB_7:		return "♣7";
			case CLUB_8:		return "♣8";
			case CLUB_9:		return "♣9";
			case CLUB_10:		return "♣10";
			case CLUB_JACK:		return "♣J";
			case CLUB_QUEEN:	return "♣Q";
			case CLUB_KING:		return "♣K";

			case DIAMOND_ACE:	return "♦A";
			case DIAMOND_2:		return "♦2";
			case DIAMOND_3:		return "♦3";
			case DIAMOND_4:		return "♦4";
			case DIAMOND_5:		return "♦5";
			case DIAMOND_6:		return "♦6";
			case DIAMOND_7:		return "♦7";
			case DIAMOND_8:		return "♦8";
			case DIAMOND_9:		return "♦9";
			case DIAMOND_10:	return "♦10";
			case DIAMOND_JACK:	return "♦J";
			case DIAMOND_QUEEN:	return "♦Q";
			case DIAMOND_KING:	return "♦K";

			case HEART_ACE:		return "♥A";
			case HEART_2:		return "♥2";
			case HEART_3:		return "♥3";
			case HEART_4:		return "♥4";
			case HEART_5:		return "♥5";
			case HEART_6:		return "♥6";
			case HEART_7:		return "♥7";
			case HEART_8:		return "♥8";
			case HEART_9:		return "♥9";
			case HEART_10:		return "♥10";
			case HEART_JACK:	return "♥J";
			case HEART_QUEEN:	return "♥Q";
			case HEART_KING:	return "♥K";

			case SPADE_ACE:		return "♠A";
			case SPADE_2:		return "♠2";
			case SPADE_3:		return "♠3";
			case SPADE_4:		return "♠4";
			case SPADE_5:		return "♠5";
			case SPADE_6:		return "♠6";
			case SPADE_7:		return "♠7";
			case SPADE_8:		return "♠8";
			case SPADE_9:		return "♠9";
			case SPADE_10:		return "♠10";
			case SPADE_JACK:	return "♠J";
			case SPADE_QUEEN:	return "♠Q";
			case SPADE_KING:	return "♠K";

			}
			// Unknown ids, including 0 and 53 to 255, give an empty string rather than the
			// "Invalid" text that HandNameString uses, so the two helpers do not share one
			// fallback.
			return string.Empty;
		}
	}
}
