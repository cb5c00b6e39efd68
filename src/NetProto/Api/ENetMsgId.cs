/*
 * Assigns a fixed integer id to each message kind of the network protocol, and the number, not the
 * name, is what identifies a message, so both ends must agree on these values. Names ending in
 * _req are requests and those ending in _ack are replies or notices, with succeed and failed
 * variants where an operation can end either way. Core messages sit in small ranges (0–34 and
 * 1001–1002), and game and social features fill one block counted up from 3001. Every member has
 * an explicit value, so moving members around in the source does not change any number.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JsonObject = System.Collections.Generic.Dictionary<string, System.Object>;
using JsonArray = System.Collections.Generic.List<System.Object>;
using SimpleJSON;

namespace NetProto.Api
{
    /// <summary>
    /// The underlying type is the default int. Casting any int to this enum succeeds even when no
    /// member has that value, and C# compiles two members with the same value without complaint, so
    /// a new member needs a number not yet used.
    /// </summary>
    public enum ENetMsgId
    {
        /// <summary>
        /// Heartbeat request and reply take 0 and 1. Since 0 is also default(ENetMsgId), an id that
        /// was never set reads as heart_beat_req.
        /// </summary>
        heart_beat_req              = 0,
        heart_beat_ack              = 1,
        /// <summary>
        /// Login has one request and two outcome ids: 10 asks, 11 reports success and 12 reports
        /// failure.
        /// </summary>
        user_login_req              = 10,
        user_login_succeed_ack      = 11,
        user_login_failed_ack       = 12,
        client_error_ack            = 13,
        get_seed_req				= 30,
        get_seed_ack				= 31,
        /// <summary>
        /// This ack at 32 has no matching _req member in this enum.
        /// </summary>
        mgr_replace_profile_ack     = 32,
        proto_test_req              = 33,
        proto_test_ack              = 34,
        /// <summary>
        /// The ping pair stands apart at 1001 and 1002, outside both the low range and the 3000
        /// block.
        /// </summary>
        proto_ping_req              = 1001,
        proto_ping_ack              = 1002,
        /// <summary>
        /// From 3001 on, values rise by one per member in declaration order with no gaps up to
        /// 3173. Ids that share a prefix are therefore not always adjacent:
        /// profile_remove_friend_req is 3003, while profile_remove_friend_succeed_ack and
        /// profile_remove_friend_failed_ack are 3136 and 3137.
        /// </summary>
        holdem_win_with_seat_ack    = 3001,
        holdem_join_table_success_ack = 3002,
        profile_remove_friend_req   = 3003,
        holdem_playnow_req = 3004,
        table_no_enough_chips_ack = 3005,

        holdem_table_seat_info_ack = 3006,

        holdem_user_profile_req = 3007,
        holdem_user_profile_ack = 3008,

        holdem_online_friends_req = 3009,
        holdem_online_friends_ack = 3010,

        holdem_online_featured_players_req = 3011,
        holdem_online_featured_players_ack = 3012,

        inbox_unread_count_req = 3013,
        inbox_unread_count_ack = 3014,

        holdem_leaderboards_list_req = 3015,
        holdem_leaderboards_list_ack = 3016,

        holdem_hand_end_ack = 3017,

        holdem_wait_for_others_ack = 3018,
        profile_free_avatar_list_req = 3019,
        profile_free_avatar_list_ack = 3020,

        profile_premium_avatar_list_req = 3021,
        profile_premium_avatar_list_ack = 3022,
        profile_update_req = 3023,
        profile_update_succeed_ack = 3024,

        store_list_req = 3025,
        store_list_succeed_ack = 3026,
        
        holdem_init_sync_table_req = 3027,
        holdem_init_sync_table_succeed_ack = 3028,
        holdem_init_sync_table_failed_ack = 3029,

        /// <summary>
        /// Check, call and fold requests are 3030–3032, and the matching _with_seat_ack members are
        /// 3033–3035 in the same order, so each request and its seat ack differ by 3 (check 3030,
        /// check_with_seat 3033).
        /// </summary>
        holdem_check_req = 3030,
        holdem_call_req = 3031,
        holdem_fold_req = 3032,
        holdem_check_with_seat_ack = 3033,
        holdem_call_with_seat_ack = 3034,
        holdem_fold_with_seat_ack = 3035,
        holdem_active_seat_ack = 3036,
        holdem_seat_action_ack = 3037,
        /// <summary>
        /// Bet breaks the offset-of-3 pattern: the request is 3038 and its seat ack 3039. Allin's
        /// request comes later at 3072, after its seat ack at 3070.
        /// </summary>
        holdem_bet_req = 3038,
        holdem_bet_with_seat_ack = 3039,
        holdem_gift_send_req = 3040,
        holdem_gift_send_ack = 3041,
        holdem_chips_send_req = 3042,
        holdem_chips_send_succeed_ack = 3043,
        holdem_text_chat_req = 3044,
        holdem_text_chat_ack = 3045,
        /// <summary>
        /// Flop, turn and river follow at 3047–3049 right after the preflop-with-cards id 3046,
        /// while the preflop-without-cards id sits far off at 3067.
        /// </summary>
        holdem_preflop_with_cards_ack = 3046,
        holdem_flop_ack = 3047,
        holdem_turn_ack = 3048,
        holdem_river_ack = 3049,
        holdem_wait_for_next_hand_ack = 3050,
        holdem_leave_req = 3051,
        holdem_leave_ack = 3052,
        holdem_buyin_req = 3053,
        holdem_sitdown_req = 3054,
        holdem_sitdown_succeed_ack = 3055,

        store_list_failed_ack = 3056,

        store_checkout_req = 3057,
        store_checkout_succeed_ack = 3058,
        store_checkout_failed_ack = 3059,

        store_confirm_req = 3060,
        store_confirm_succeed_ack = 3061,
        store_confirm_failed_ack = 3062,

        store_receipts_req = 3063,
        store_receipts_ack = 3064,

        store_receipt_detail_req = 3065,
        store_receipt_deatil_ack = 3066,
        holdem_preflop_without_cards_ack = 3067,
        holdem_hand_start_ack = 3068,
        holdem_showhand_with_seat_ack = 3069,
        holdem_allin_with_seat_ack = 3070,
        holdem_raise_with_seat_ack = 3071,

        holdem_allin_req=3072,
        table_visitor_mode_ack=3073,

        table_buyin_ack=3074,
        holdem_sitdown_failed_ack=3075,
        stand_up_req =3076,

        profile_like_req = 3077,
        profile_like_succeed_ack =3078,
        profile_dislike_req =3079,
        profile_dislike_succeed_ack =3080,
        profile_abuse_req =3081,
        profile_abuse_succeed_ack =3082,
        profile_add_friend_req = 3083,
        profile_friend_request_action_ack=3084, 

        /// <summary>
        /// The food and drink list requests are 3085 and 3086, and their succeed acks follow in the
        /// same order at 3087 and 3088, so each request here pairs with its own value plus 2.
        /// </summary>
        gift_food_list_req =3085,
        gift_drink_list_req=3086,
        gift_food_list_succeed_ack = 3087,
        gift_drink_list_succeed_ack  = 3088,

        profile_get_req = 3089,
        profile_get_succeed_ack = 3090,

        daily_lottery_req =3091,
        daily_lottery_ack =3092,

        holdem_signup_with_email_req = 3093,
        holdem_signup_with_email_succeed_ack = 3094,
        holdem_signup_with_email_failed_ack = 3095,

        holdem_voice_chat_req=3096,
        holdem_voice_chat_ack = 3097,

        texaspoker_stats_req =3098,
        texaspoker_stats_succeed_ack =3099,

        texaspoker_stats_failed_ack =3100,

        profile_update2_req =3101,

        profile_block_req =3102,
        profile_block_succeed_ack = 3103,
        profile_block_failed_ack = 3104,

        profile_unblock_req = 3105,
        profile_unblock_succeed_ack = 3106,
        profile_unblock_failed_ack = 3107,

        holdem_lobby_categories_req = 3108,
        holdem_lobby_categories_succeed_ack = 3109,
        holdem_lobby_categories_failed_ack = 3110,

        holdem_lobby_table_info_req = 3111,
        holdem_lobby_table_info_succeed_ack = 3112,
        holdem_lobby_table_info_failed_ack = 3113,

        holdem_switch_to_next_table_req = 3114,
        holdem_switch_to_next_table_succeed_ack = 3115,
        holdem_switch_to_next_table_failed_ack = 3116,

        table_show_emoji_req = 3117,
        table_show_emoji_ack = 3118,

        holdem_weekly_tournament_list_by_individual_req = 3119,
        holdem_weekly_tournament_list_by_individual_succeed_ack = 3120,
        holdem_weekly_tournament_list_by_individual_failed_ack = 3121,

        holdem_weekly_tournament_list_by_country_req = 3122,
        holdem_weekly_tournament_list_by_country_succeed_ack = 3123,
        holdem_weekly_tournament_list_by_country_failed_ack = 3124,

        holdem_weekly_tournament_list_by_country_top_players_req = 3125,
        holdem_weekly_tournament_list_by_country_top_players_succeed_ack = 3126,
        holdem_weekly_tournament_list_by_country_top_players_failed_ack = 3127,

        holdem_kickout_from_table_ack = 3128,

        /// <summary>
        /// Accept and reject have separate request ids, 3129 and 3130, and no ack in this enum
        /// carries either name.
        /// </summary>
        profile_friend_accept_req = 3129,
        profile_friend_reject_req = 3130,

        profile_friend_add_success_ack = 3131,
        profile_friend_add_failed_ack = 3132,


        lobby_join_table_req=3133,
        join_table_failed_ack = 3134,
        join_table_succeed_ack = 3135,

        profile_remove_friend_succeed_ack = 3136,
        profile_remove_friend_failed_ack = 3137,

        lobby_create_holdem_table_req = 3138,
        lobby_create_holdem_table_succeed  =3139,
        lobby_create_holdem_table_failed  =3140,

        profile_get_2_req   = 3141,
        profile_get_2_succeed_ack = 3142,
        gift_emoji_list_req = 3143,
        gift_emoji_list_succeed_ack = 3144,
        
        texaspoker_weekly_tournament_list_by_individual_req = 3145,
        texaspoker_weekly_tournament_list_by_individual_succeed_ack = 3146,
        texaspoker_weekly_tournament_list_by_country_req = 3147,
        texaspoker_weekly_tournament_list_by_country_succeed_ack = 3148,

        profile_honors_req = 3149,   
        profile_honors_succeed_ack = 3150,

        inbox_list_req = 3151,   
        inbox_list_succeed_ack = 3152,
        holdem_chips_send_failed_ack = 3153,

        profile_facbook_public_comments_req = 3154,
        profile_facebook_public_comments_succeed_ack = 3155,

        profile_fackbook_public_comments_post_req = 3156,
        profile_fackbook_public_comments_post_succeed_ack = 3157,

        mainmenu_notice_req = 3158,
        mainmenu_notice_ack = 3159,
        inbox_list_detail_req = 3160,
        inbox_list_detail_succeed_ack = 3161,

        inbox_send_req = 3162,
        inbox_send_succeed_ack = 3163,
        inbox_send_failed_ack = 3164,

        /// <summary>
        /// The rating request 3165 has an ack at 3166. The three follow-up requests 3167–3169 have
        /// no ack ids here.
        /// </summary>
        appstore_rate_req = 3165,   
        appstore_rate_ack = 3166,
        appstore_rate_likeit_req = 3167,
        appstore_rate_later_req = 3168,
        appstore_rate_dismiss_req = 3169,

        daily_lottery_2_req = 3170,
        daily_lottery_2_succeed_ack = 3171 ,

        daily_lottery_2_clam_req = 3172,
        /// <summary>
        /// C# allows the trailing comma after the last member, so a member can be appended (next
        /// free value 3174) without editing this line.
        /// </summary>
        daily_lottery_2_clam_succeed_ack = 3173,
    }
}
