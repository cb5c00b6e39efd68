// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// Main menu, lobby and store answers, each computed from the accounts and the table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using NetProto.Api;
using NetProto.Proto;

namespace GameServer
{
    public partial class Server
    {
        const uint LotteryChips = 1000;
        static readonly TimeSpan LotteryEvery = TimeSpan.FromHours(24);

        /// <summary>
        /// The store's chip packs: sku, price in USD, chips.
        /// </summary>
        static readonly (string sku, string price, long chips)[] Skus =
        {
            ("chips_10k", "0.99", 10000),
            ("chips_60k", "4.99", 60000),
            ("chips_150k", "9.99", 150000),
        };

        /// <summary>
        /// Orders checked out and not yet confirmed: order id → (account, sku).
        /// </summary>
        readonly Dictionary<string, (uint uid, string sku)> orders = new Dictionary<string, (uint, string)>();

        static int ThisWeek()
        {
            DateTime now = DateTime.UtcNow;
            return ISOWeek.GetYear(now) * 100 + ISOWeek.GetWeekOfYear(now);
        }

        static string WeekRemaining()
        {
            DateTime now = DateTime.UtcNow;
            TimeSpan left = ISOWeek.ToDateTime(ISOWeek.GetYear(now), ISOWeek.GetWeekOfYear(now), DayOfWeek.Monday).AddDays(7) - now;
            return string.Format("{0}d {1}h", left.Days, left.Hours);
        }

        static long WeekWon(Account a)
        {
            return a.week == ThisWeek() ? a.weekWon : 0;
        }

        uint RankByChips(Account a)
        {
            return (uint)accounts.Values.Count(x => x.chips > a.chips) + 1;
        }

        holdem_weekly_tournament_list_by_individual_item[] WeekRanking(Func<Account, bool> which, int offset, int limit)
        {
            return accounts.Values.Where(which).OrderByDescending(WeekWon).Select((a, i) =>
            {
                holdem_weekly_tournament_list_by_individual_item item = new holdem_weekly_tournament_list_by_individual_item();
                item.rank = (uint)i + 1;
                item.uid = a.uid;
                item.country = a.country;
                item.name = a.name;
                item.status = a.status;
                item.chips = WeekWon(a);
                return item;
            }).Skip(offset).Take(limit).ToArray();
        }

        void RegisterMenu()
        {
            On(ENetMsgId.daily_lottery_req, empty_data.UnPack, (c, m) =>
            {
                daily_lottery_info d = new daily_lottery_info();
                TimeSpan since = DateTime.UtcNow - c.account.lastLottery;
                if (since >= LotteryEvery)
                {
                    c.account.lastLottery = DateTime.UtcNow;
                    c.account.chips += LotteryChips;
                    d.chips = LotteryChips;
                    d.next_hours = (byte)LotteryEvery.TotalHours;
                }
                else d.next_hours = (byte)Math.Ceiling((LotteryEvery - since).TotalHours);
                c.Send(ENetMsgId.daily_lottery_ack, d);
            });
            On(ENetMsgId.holdem_online_friends_req, empty_data.UnPack, (c, m) =>
            {
                uids_list_info l = new uids_list_info();
                l.list = c.account.friends.Where(uid => Find(uid).Online || uid == bot.uid).ToArray();
                c.Send(ENetMsgId.holdem_online_friends_ack, l);
            });
            On(ENetMsgId.holdem_online_featured_players_req, empty_data.UnPack, (c, m) =>
            {
                uids_list_info l = new uids_list_info();
                l.list = accounts.Values.Where(a => a != c.account && (a.Online || a == bot))
                    .OrderByDescending(a => a.chips).Take(10).Select(a => a.uid).ToArray();
                c.Send(ENetMsgId.holdem_online_featured_players_ack, l);
            });
            On(ENetMsgId.holdem_leaderboards_list_req, leaderboards_list_req_info.UnPack, (c, m) =>
            {
                holdem_leaderboards_list_by_chips_info l = new holdem_leaderboards_list_by_chips_info();
                l.list = accounts.Values.OrderByDescending(a => a.chips).Select((a, i) =>
                {
                    holdem_leaderboards_by_chips_item item = new holdem_leaderboards_by_chips_item();
                    item.rank = (byte)Math.Min(255, i + 1);
                    item.uid = a.uid;
                    item.name = a.name;
                    item.status = a.status;
                    item.chips = a.chips;
                    return item;
                }).Skip(m.offset).Take(m.limit).ToArray();
                l.myinfo = new holdem_leaderboards_by_chips_myinfo();
                l.myinfo.rank = RankByChips(c.account);
                l.myinfo.chips = c.account.chips;
                c.Send(ENetMsgId.holdem_leaderboards_list_ack, l);
            });
            On(ENetMsgId.holdem_weekly_tournament_list_by_individual_req, holdem_weekly_tournament_list_by_individual_req_info.UnPack, (c, m) =>
            {
                holdem_weekly_tournament_list_by_individual_info l = new holdem_weekly_tournament_list_by_individual_info();
                l.year = (ushort)(ThisWeek() / 100);
                l.week = (byte)(ThisWeek() % 100);
                l.remaining_time = WeekRemaining();
                l.my_rank = (uint)accounts.Values.Count(a => WeekWon(a) > WeekWon(c.account)) + 1;
                l.my_chips = WeekWon(c.account);
                l.list = WeekRanking(a => true, (int)m.offset, m.limit);
                c.Send(ENetMsgId.holdem_weekly_tournament_list_by_individual_succeed_ack, l);
            });
            On(ENetMsgId.holdem_weekly_tournament_list_by_country_req, holdem_weekly_tournament_list_by_country_req_info.UnPack, (c, m) =>
            {
                if (!IsCountry(m.country))
                {
                    c.Send(ENetMsgId.holdem_weekly_tournament_list_by_country_failed_ack, Error(400, "no country " + m.country));
                    return;
                }
                var countries = accounts.Values.GroupBy(a => a.country).Select(g => (country: g.Key, chips: g.Sum(WeekWon)))
                    .OrderByDescending(x => x.chips).ToList();
                int mine = countries.FindIndex(x => x.country == m.country);
                holdem_weekly_tournament_list_by_country_info l = new holdem_weekly_tournament_list_by_country_info();
                l.year = (ushort)(ThisWeek() / 100);
                l.week = (byte)(ThisWeek() % 100);
                l.remaining_time = WeekRemaining();
                l.my_country_rank = (byte)(mine < 0 ? 0 : mine + 1);
                l.my_country_chips = mine < 0 ? 0 : countries[mine].chips;
                l.list = countries.Select((x, i) =>
                {
                    holdem_weekly_tournament_list_by_country_item item = new holdem_weekly_tournament_list_by_country_item();
                    item.rank = (uint)i + 1;
                    item.country = x.country;
                    item.chips = x.chips;
                    return item;
                }).Skip(m.offset).Take(m.limit).ToArray();
                c.Send(ENetMsgId.holdem_weekly_tournament_list_by_country_succeed_ack, l);
            });
            On(ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_req, holdem_weekly_tournament_list_by_country_req_info.UnPack, (c, m) =>
            {
                if (!IsCountry(m.country))
                {
                    c.Send(ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_failed_ack, Error(400, "no country " + m.country));
                    return;
                }
                holdem_weekly_tournament_list_players_info l = new holdem_weekly_tournament_list_players_info();
                l.list = WeekRanking(a => a.country == m.country, m.offset, m.limit);
                c.Send(ENetMsgId.holdem_weekly_tournament_list_by_country_top_players_succeed_ack, l);
            });
            On(ENetMsgId.mainmenu_notice_req, empty_data.UnPack, (c, m) =>
            {
                json_data j = new json_data();
                j.data = JsonSerializer.Serialize(new
                {
                    title = "Welcome, " + c.account.name,
                    msg = string.Format("{0} players online, {1} seated at the table", accounts.Values.Count(a => a.Online), table.Count(s => s != null)),
                });
                c.Send(ENetMsgId.mainmenu_notice_ack, j);
            });
            On(ENetMsgId.appstore_rate_req, empty_data.UnPack, (c, m) =>
            {
                if (!c.account.rateDecided && !c.account.rateLater) c.Send(ENetMsgId.appstore_rate_ack, new empty_data());
            });
            On(ENetMsgId.appstore_rate_likeit_req, empty_data.UnPack, (c, m) => c.account.rateDecided = true);
            On(ENetMsgId.appstore_rate_dismiss_req, empty_data.UnPack, (c, m) => c.account.rateDecided = true);
            On(ENetMsgId.appstore_rate_later_req, empty_data.UnPack, (c, m) => c.account.rateLater = true);
            RegisterLobby();
            RegisterStore();
        }

        void RegisterLobby()
        {
            On(ENetMsgId.holdem_lobby_categories_req, empty_data.UnPack, (c, m) =>
            {
                holdem_category cat = new holdem_category();
                cat.cid = 1;
                cat.name = string.Format("Blinds {0}/{1}", Blind / 2, Blind);
                cat.tables = new uint[] { TableId };
                holdem_lobby_categories_info l = new holdem_lobby_categories_info();
                l.notice = string.Empty;
                l.list = new holdem_category[] { cat };
                c.Send(ENetMsgId.holdem_lobby_categories_succeed_ack, l);
            });
            On(ENetMsgId.holdem_lobby_table_info_req, table_id_info.UnPack, (c, m) =>
            {
                if (m.tid != TableId)
                {
                    c.Send(ENetMsgId.holdem_lobby_table_info_failed_ack, Error(404, "no table " + m.tid));
                    return;
                }
                holdem_lobby_table_info t = new holdem_lobby_table_info();
                t.tid = TableId;
                t.size = TableSize;
                t.blind = Blind;
                t.buyin_min = BuyInMin;
                t.buyin_max = BuyInMax;
                t.players = table.Where(s => s != null).Select(s =>
                {
                    lobby_seat_info p = new lobby_seat_info();
                    p.seat = s.sid;
                    p.uid = s.account.uid;
                    p.name = s.account.name;
                    p.chips = (ulong)s.chips;
                    return p;
                }).ToArray();
                c.Send(ENetMsgId.holdem_lobby_table_info_succeed_ack, t);
            });
            On(ENetMsgId.lobby_join_table_req, table_id_info.UnPack, (c, m) =>
            {
                if (m.tid != TableId) c.Send(ENetMsgId.join_table_failed_ack, Error(404, "no table " + m.tid));
                else
                {
                    visitors.Add(c);
                    c.Send(ENetMsgId.join_table_succeed_ack, m);
                }
            });
        }

        void RegisterStore()
        {
            On(ENetMsgId.store_list_req, empty_data.UnPack, (c, m) =>
            {
                iap_store_list_info l = new iap_store_list_info();
                l.notice = string.Empty;
                l.skus = Skus.Select(s =>
                {
                    iap_store_item item = new iap_store_item();
                    item.sku = s.sku;
                    item.short_name = s.chips.ToString("N0", CultureInfo.InvariantCulture) + " chips";
                    item.full_name = item.short_name;
                    item.desc = item.short_name + " for $" + s.price;
                    item.price = s.price;
                    item.img = string.Empty;
                    return item;
                }).ToArray();
                c.Send(ENetMsgId.store_list_succeed_ack, l);
            });
            On(ENetMsgId.store_checkout_req, iap_store_checkout_req_info.UnPack, (c, m) =>
            {
                if (!Skus.Any(s => s.sku == m.sku))
                {
                    c.Send(ENetMsgId.store_checkout_failed_ack, Error(404, "no sku " + m.sku));
                    return;
                }
                iap_store_checkout_ack_info o = new iap_store_checkout_ack_info();
                o.uuid = Guid.NewGuid().ToString("N");
                orders[o.uuid] = (c.account.uid, m.sku);
                c.Send(ENetMsgId.store_checkout_succeed_ack, o);
            });
            On(ENetMsgId.store_confirm_req, json_data.UnPack, (c, m) =>
            {
                string sku = null, order = null;
                try
                {
                    JsonElement receipt = JsonDocument.Parse(m.data).RootElement;
                    sku = receipt.GetProperty("sku").GetString();
                    order = receipt.GetProperty("order").GetString();
                }
                catch (Exception)
                {
                }
                (uint uid, string sku) checkout;
                if (order == null || !orders.TryGetValue(order, out checkout) || checkout.uid != c.account.uid || checkout.sku != sku)
                {
                    c.Send(ENetMsgId.store_confirm_failed_ack, Error(402, "no checkout for this receipt"));
                    return;
                }
                orders.Remove(order);
                c.account.chips += Skus.First(s => s.sku == sku).chips;
                iap_store_confirm_ack_info ack = new iap_store_confirm_ack_info();
                ack.receipt = m.data;
                c.Send(ENetMsgId.store_confirm_succeed_ack, ack);
            });
        }
    }
}
