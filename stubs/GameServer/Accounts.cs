// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// Accounts and what the main menu, lobby, profile and store ask of them.
using System;
using System.Collections.Generic;
using NetProto.Api;
using NetProto.Proto;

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
        public readonly HashSet<uint> friends = new HashSet<uint>();
        public readonly HashSet<uint> blocked = new HashSet<uint>();
        public Server.Client client;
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

        Account FindByUuid(string uuid)
        {
            foreach (Account a in accounts.Values) if (a.uuid == uuid) return a;
            return null;
        }

        Account FindByEmail(string email)
        {
            foreach (Account a in accounts.Values) if (a.email != null && string.Equals(a.email, email, StringComparison.OrdinalIgnoreCase)) return a;
            return null;
        }

        static error_info Error(int code, string msg)
        {
            error_info e = new error_info();
            e.code = code;
            e.msg = msg;
            return e;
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
        }

        /// <summary>
        /// UUID login: an empty or unknown uuid makes a new guest. EMAIL login: the username is the email.
        /// </summary>
        void Login(Client c, user_login_info m)
        {
            Account a;
            if (m.login_method == 1)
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
                a = string.IsNullOrEmpty(m.username) ? null : FindByUuid(m.username);
                if (a == null) a = NewAccount("Guest" + nextUid, NewAccountChips);
            }
            if (a.client != null && a.client != c) a.client.tcp.Close();
            a.client = c;
            c.account = a;
            user_snapshot s = new user_snapshot();
            s.uuid = a.uuid;
            s.uid = a.uid;
            c.Send(ENetMsgId.user_login_succeed_ack, s);
        }
    }
}
