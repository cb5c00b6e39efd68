// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// One table with a seated bot; it walks a hand in order.
using System;
using NetProto.Api;
using NetProto.Proto;

namespace GameServer
{
    public partial class Server
    {
        readonly Random random;

        void RegisterTable()
        {
        }

        /// <summary>
        /// The client's connection ended.
        /// </summary>
        void Left(Client c)
        {
            if (c.account.client == c) c.account.client = null;
        }
    }
}
