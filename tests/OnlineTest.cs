/*
 * Base for tests that talk to a live GameServer.Server. Each test starts its own server,
 * initialises the GameCore singleton in local sandbox mode, and Dispose stops that server before
 * the engine teardown. Login walks the loading flow, a status check and then a UUID login, and
 * blocks on each success event.
 */
using Solvirex.Dalrarix.Networking;

namespace Tests
{
    /// <summary>
    /// Runs GameCore against the game server stand-in on 127.0.0.1, as a new guest each test.
    /// </summary>
    public class OnlineTest : EngineTest
    {
        protected GameServer.Server server;
        protected GameCore core;

        public OnlineTest()
        {
            // A fixed shuffle seed keeps the deals the same from run to run unless a test stacks
            // the deck.
            server = GameServer.Server.Start(shuffleSeed: 1);
            core = GameCore.Instance;
            core.Init(GameCore.RunningMode.LocalSandboxServer);
        }

        public override void Dispose()
        {
            server.Dispose();
            base.Dispose();
        }

        protected void Login()
        {
            bool loaded = false, loggedIn = false;
            core.LoadingOnLoadingSucceed += () => loaded = true;
            core.LoadingOnLoginSucceed += () => loggedIn = true;
            core.ServerStatusCheck();
            Until(() => loaded, "LoadingOnLoadingSucceed");
            core.LoadingLogin(Proto.LoginMethods.UUID);
            Until(() => loggedIn, "LoadingOnLoginSucceed");
        }
    }
}
