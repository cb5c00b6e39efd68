// Stand-in for the game server, which these machines lack: a plain replacement, not the server.
// Runs it on 127.0.0.1 until Ctrl+C or a stop signal.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main()
        {
            using (Server server = Server.Start())
            {
                ManualResetEventSlim stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
                Console.WriteLine("game server stand-in on 127.0.0.1: http 50020 (/v1), tcp 50040");
                stop.Wait();
            }
        }
    }
}
