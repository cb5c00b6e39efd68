// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// Accounts: login, sign-up, profiles, friends, blocks and the inbox.
using System;
using System.Collections.Generic;
using System.Linq;
using NetProto.Api;
using NetProto.Proto;
using Solvirex.Dalrarix.Networking;

namespace GameServer
{
    public class Account
    {
        public uint uid;
        public string uuid;
        public string email;
        public string password;
        public string name;
        public string status = string.Empty;
        public string country = "USA";
        public long chips;
        public uint like;
        public uint dislike;
        public uint reports;
        public readonly HashSet<uint> friends = new HashSet<uint>();
        public readonly HashSet<uint> friendRequests = new HashSet<uint>();
        public readonly HashSet<uint> blocked = new HashSet<uint>();
        public readonly List<Message> inbox = new List<Message>();
        public readonly List<profile_facebook_comment_item> comments = new List<profile_facebook_comment_item>();
        public readonly List<honor_item> honors = new List<honor_item>();
        public DateTime lastLottery = DateTime.MinValue;
        public bool rateDecided, rateLater;
        public uint handsPlayed, handsWon;
        public long biggestEarnings;
        public byte bestHandType;
        public byte[] bestHand = new byte[0];
        public int week;
        public long weekWon;
        public Server.Client client;

        public bool Online
        {
            get { return client != null; }
        }
    }

    public class Message
    {
        public uint from;
        public string text;
        public long date;
        public bool read;
    }

    public partial class Server
    {
        const long NewAccountChips = 10000;

        readonly Dictionary<uint, Account> accounts = new Dictionary<uint, Account>();
        uint nextUid = 10001;

        Account NewAccount(string name, long chips)
        {
            Account a = new Account();
            a.uid = nextUid++;
            a.uuid = Guid.NewGuid().ToString("N");
            a.name = name;
            a.chips = chips;
            accounts[a.uid] = a;
            return a;
        }

        Account Find(uint uid)
        {
            Account a;
            return accounts.TryGetValue(uid, out a) ? a : null;
        }

        Account FindByEmail(string email)
        {
            return accounts.Values.FirstOrDefault(a => a.email != null && string.Equals(a.email, email, StringComparison.OrdinalIgnoreCase));
        }

        static error_info Error(int code, string msg)
        {
            error_info e = new error_info();
            e.code = code;
            e.msg = msg;
            return e;
        }

        static user_id UserId(uint uid)
        {
            user_id u = new user_id();
            u.uid = uid;
            return u;
        }

        static bool IsCountry(string code)
        {
            return code != null && Enum.GetNames(typeof(CountryCodeAlpha3)).Contains(code);
        }

        void RegisterAccounts()
        {
            On(ENetMsgId.get_seed_req, empty_data.UnPack, (c, m) =>
            {
                seed_info seed = new seed_info();
                seed.client_send_seed = random.Next();
                seed.client_receive_seed = random.Next();
                c.Send(ENetMsgId.get_seed_ack, seed);
            });
            On(ENetMsgId.heart_beat_req, empty_data.UnPack, (c, m) => c.Send(ENetMsgId.heart_beat_ack, new empty_data()));
            On(ENetMsgId.user_login_req, user_login_info.UnPack, Login);
            On(ENetMsgId.holdem_signup_with_email_req, holdem_signup_with_email_info.UnPack, SignUp);
            On(ENetMsgId.holdem_user_profile_req, user_id.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                holdem_user_profile p = new holdem_user_profile();
                p.nickname = a.name;
                p.status = a.status;
                p.uid = a.uid;
                p.chips = (ulong)a.chips;
                p.country = a.country;
                p.exp = a.handsPlayed;
                p.level = (byte)Math.Min(255, 1 + a.handsPlayed / 10);
                c.Send(ENetMsgId.holdem_user_profile_ack, p);
            });
            On(ENetMsgId.profile_update2_req, profile_update2_info.UnPack, (c, m) =>
            {
                Account a = c.account;
                if (!string.IsNullOrEmpty(m.nickname)) a.name = m.nickname;
                a.status = m.status ?? string.Empty;
                if (IsCountry(m.country)) a.country = m.country;
                c.Send(ENetMsgId.profile_update_succeed_ack, new empty_data());
            });
            On(ENetMsgId.profile_get_2_req, user_id.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                profile_info p = new profile_info();
                p.uid = a.uid;
                p.name = a.name;
                p.status = a.status;
                p.chips = (ulong)a.chips;
                p.country = a.country;
                p.like = a.like;
                c.Send(ENetMsgId.profile_get_2_succeed_ack, p);
            });
            On(ENetMsgId.profile_get_req, table_uid_info.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                table_profile_info p = new table_profile_info();
                p.tid = m.tid;
                p.uid = a.uid;
                p.name = a.name;
                p.like = a.like;
                p.dislike = a.dislike;
                p.country = a.country;
                c.Send(ENetMsgId.profile_get_succeed_ack, p);
            });
            On(ENetMsgId.profile_like_req, table_uid_info.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                a.like++;
                c.Send(ENetMsgId.profile_like_succeed_ack, m);
            });
            On(ENetMsgId.profile_abuse_req, user_id.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                a.reports++;
                c.Send(ENetMsgId.profile_abuse_succeed_ack, m);
            });
            On(ENetMsgId.profile_block_req, user_id.UnPack, (c, m) =>
            {
                if (Find(m.uid) == null || m.uid == c.account.uid || !c.account.blocked.Add(m.uid))
                    c.Send(ENetMsgId.profile_block_failed_ack, Error(400, "can not block " + m.uid));
                else c.Send(ENetMsgId.profile_block_succeed_ack, m);
            });
            On(ENetMsgId.profile_unblock_req, user_id.UnPack, (c, m) =>
            {
                if (!c.account.blocked.Remove(m.uid)) c.Send(ENetMsgId.profile_unblock_failed_ack, Error(400, m.uid + " is not blocked"));
                else c.Send(ENetMsgId.profile_unblock_succeed_ack, m);
            });
            On(ENetMsgId.profile_add_friend_req, user_id.UnPack, AddFriend);
            On(ENetMsgId.profile_friend_accept_req, user_id.UnPack, (c, m) =>
            {
                Account from = Find(m.uid);
                if (from == null || !c.account.friendRequests.Remove(m.uid)) return;
                MakeFriends(c.account, from);
                if (from.Online) from.client.Send(ENetMsgId.profile_friend_add_success_ack, UserId(c.account.uid));
            });
            On(ENetMsgId.profile_friend_reject_req, user_id.UnPack, (c, m) =>
            {
                Account from = Find(m.uid);
                if (from == null || !c.account.friendRequests.Remove(m.uid)) return;
                if (from.Online) from.client.Send(ENetMsgId.profile_friend_add_failed_ack, UserId(c.account.uid));
            });
            On(ENetMsgId.texaspoker_stats_req, user_id.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null)
                {
                    c.Send(ENetMsgId.texaspoker_stats_failed_ack, Error(404, "no player " + m.uid));
                    return;
                }
                texaspoker_stats_info s = new texaspoker_stats_info();
                s.uid = a.uid;
                s.rank = RankByChips(a);
                s.chips = a.chips;
                s.best_hand_type = a.bestHandType;
                s.best_hand_cards = a.bestHand;
                s.biggest_earnings = a.biggestEarnings;
                s.hands_played = a.handsPlayed;
                s.hands_won = a.handsWon;
                s.hands_won_pencentage = (byte)(a.handsPlayed == 0 ? 0 : a.handsWon * 100 / a.handsPlayed);
                s.weekly_earnings = WeekWon(a);
                c.Send(ENetMsgId.texaspoker_stats_succeed_ack, s);
            });
            On(ENetMsgId.profile_facbook_public_comments_req, user_id.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                profile_facebook_public_comments_info p = new profile_facebook_public_comments_info();
                p.uid = a.uid;
                p.list = a.comments.ToArray();
                c.Send(ENetMsgId.profile_facebook_public_comments_succeed_ack, p);
            });
            On(ENetMsgId.profile_fackbook_public_comments_post_req, uid_string.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null || string.IsNullOrEmpty(m.txt)) return;
                profile_facebook_comment_item item = new profile_facebook_comment_item();
                item.from_uid = c.account.uid;
                item.create_date = DateTime.UtcNow.ToString("yyyy-MM-dd");
                item.msg = m.txt;
                a.comments.Add(item);
                uid_string ack = new uid_string();
                ack.uid = c.account.uid;
                ack.txt = m.txt;
                c.Send(ENetMsgId.profile_fackbook_public_comments_post_succeed_ack, ack);
            });
            On(ENetMsgId.profile_honors_req, user_id.UnPack, (c, m) =>
            {
                Account a = Find(m.uid);
                if (a == null) return;
                profile_honor_info p = new profile_honor_info();
                p.uid = a.uid;
                p.list = a.honors.ToArray();
                c.Send(ENetMsgId.profile_honors_succeed_ack, p);
            });
            RegisterInbox();
        }

        /// <summary>
        /// UUID login: an empty or unknown uuid makes a new guest. EMAIL login: the username is the email.
        /// </summary>
        void Login(Client c, user_login_info m)
        {
            Account a;
            if (m.login_method == (int)Proto.LoginMethods.EMAIL)
            {
                a = FindByEmail(m.username);
                if (a == null || a.password != m.password)
                {
                    c.Send(ENetMsgId.user_login_failed_ack, Error(401, "wrong email or password"));
                    return;
                }
            }
            else
            {
                a = accounts.Values.FirstOrDefault(x => !string.IsNullOrEmpty(m.username) && x.uuid == m.username);
                if (a == null)
                {
                    a = NewAccount("Guest" + nextUid, NewAccountChips);
                    Write(bot, a, "Welcome to the tables, " + a.name + "! Good luck.");
                }
            }
            if (a.client != null && a.client != c) a.client.tcp.Close();
            a.client = c;
            a.rateLater = false;
            c.account = a;
            user_snapshot s = new user_snapshot();
            s.uuid = a.uuid;
            s.uid = a.uid;
            c.Send(ENetMsgId.user_login_succeed_ack, s);
        }

        /// <summary>
        /// Gives the guest account of uuid an email and a password, so it can log in by email.
        /// </summary>
        void SignUp(Client c, holdem_signup_with_email_info m)
        {
            Account a = accounts.Values.FirstOrDefault(x => x.uuid == m.uuid);
            if (a == null || string.IsNullOrEmpty(m.email) || !m.email.Contains('@') || string.IsNullOrEmpty(m.password))
            {
                c.Send(ENetMsgId.holdem_signup_with_email_failed_ack, Error(400, "email and password needed"));
                return;
            }
            if (FindByEmail(m.email) != null)
            {
                c.Send(ENetMsgId.holdem_signup_with_email_failed_ack, Error(409, "email already taken"));
                return;
            }
            a.email = m.email;
            a.password = m.password;
            holdem_signup_with_email_succeed_info s = new holdem_signup_with_email_succeed_info();
            s.uid = a.uid;
            s.uuid = a.uuid;
            c.Send(ENetMsgId.holdem_signup_with_email_succeed_ack, s);
        }

        /// <summary>
        /// The bot takes every request at once; a player online gets the request pushed.
        /// </summary>
        void AddFriend(Client c, user_id m)
        {
            Account to = Find(m.uid);
            if (to == null || to == c.account || c.account.friends.Contains(m.uid) || to.blocked.Contains(c.account.uid))
            {
                c.Send(ENetMsgId.profile_friend_add_failed_ack, m);
                return;
            }
            if (to == bot)
            {
                MakeFriends(c.account, bot);
                c.Send(ENetMsgId.profile_friend_add_success_ack, m);
                return;
            }
            to.friendRequests.Add(c.account.uid);
            if (to.Online) to.client.Send(ENetMsgId.profile_friend_request_action_ack, UserId(c.account.uid));
        }

        static void MakeFriends(Account a, Account b)
        {
            a.friends.Add(b.uid);
            b.friends.Add(a.uid);
        }

        void RegisterInbox()
        {
            On(ENetMsgId.inbox_unread_count_req, empty_data.UnPack, (c, m) =>
            {
                auto_id n = new auto_id();
                n.id = c.account.inbox.Count(x => !x.read);
                c.Send(ENetMsgId.inbox_unread_count_ack, n);
            });
            On(ENetMsgId.inbox_list_req, empty_data.UnPack, (c, m) =>
            {
                inbox_list_info l = new inbox_list_info();
                l.uid = c.account.uid;
                l.list = c.account.inbox.GroupBy(x => x.from).Select(g =>
                {
                    inbox_list_item item = new inbox_list_item();
                    item.uid = g.Key;
                    item.amount = (byte)Math.Min(255, g.Count(x => !x.read));
                    return item;
                }).ToArray();
                c.Send(ENetMsgId.inbox_list_succeed_ack, l);
            });
            On(ENetMsgId.inbox_list_detail_req, user_id.UnPack, (c, m) =>
            {
                inbox_list_detail_info d = new inbox_list_detail_info();
                d.uid = m.uid;
                List<Message> messages = c.account.inbox.Where(x => x.from == m.uid).ToList();
                messages.ForEach(x => x.read = true);
                d.list = messages.Select(x =>
                {
                    inbox_list_detail_item item = new inbox_list_detail_item();
                    item.uid = x.from;
                    item.msg = x.text;
                    item.create_date = x.date;
                    return item;
                }).ToArray();
                c.Send(ENetMsgId.inbox_list_detail_succeed_ack, d);
            });
            On(ENetMsgId.inbox_send_req, inbox_send_req_info.UnPack, (c, m) =>
            {
                Account to = Find(m.uid);
                if (to == null || string.IsNullOrEmpty(m.msg) || to.blocked.Contains(c.account.uid))
                {
                    c.Send(ENetMsgId.inbox_send_failed_ack, Error(400, "message not sent"));
                    return;
                }
                Write(c.account, to, m.msg);
                c.Send(ENetMsgId.inbox_send_succeed_ack, new empty_data());
            });
        }

        static void Write(Account from, Account to, string text)
        {
            Message msg = new Message();
            msg.from = from.uid;
            msg.text = text;
            msg.date = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            to.inbox.Add(msg);
            Console.WriteLine("game server stand-in: {0} wrote to {1}: {2}", from.name, to.name, text);
        }
    }
}
