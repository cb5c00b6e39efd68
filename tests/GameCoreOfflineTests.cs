/*
 * Checks GameCore in offline mode, where the tests run no server: some answers fire at once,
 * others only after engine time has passed, and the profile and lobby data are fixed values. Each
 * test takes the shared GameCore.Instance, which the constructor sets to Offline after EngineTest
 * has reset the engine. Each test then subscribes to one or two events, calls a request and steps
 * frames with Run.
 */
using Solvirex.Dalrarix.Networking;
using Xunit;

namespace Tests
{
    public class GameCoreOfflineTests : EngineTest
    {
        readonly GameCore core;

        public GameCoreOfflineTests()
        {
            core = GameCore.Instance;
            core.Init(GameCore.RunningMode.Offline);
        }

        [Fact]
        public void ServerStatusCheckSucceedsAfterThreeSecondsOfEngineTime()
        {
            bool started = false, succeeded = false;
            core.LoadingOnLoadingStart += () => started = true;
            core.LoadingOnLoadingSucceed += () => succeeded = true;
            core.ServerStatusCheck();
            Assert.True(started);
            // Run steps 0.1 s frames, so 2.8 s is 28 frames and the 0.3 s below is 3 more: the
            // success must land after 2.8 s and no later than 3.1 s of engine time.
            Run(2.8f);
            Assert.False(succeeded);
            Run(0.3f);
            Assert.True(succeeded);
        }

        [Fact]
        public void LoginSucceedsAtOnce()
        {
            bool loggedIn = false;
            core.LoadingOnLoginSucceed += () => loggedIn = true;
            core.LoadingLogin(Proto.LoginMethods.UUID);
            Assert.True(loggedIn);
        }

        [Fact]
        public void PlayNowJoinsATableAfterTwoSeconds()
        {
            bool inProgress = false, joined = false;
            core.MainMenuOnJoinTableInProgress += () => inProgress = true;
            core.MainMenuOnPlayNowSucceed += () => joined = true;
            core.MainMenuPlayNow();
            Assert.True(inProgress);
            // By the same count, the join must come after 1.8 s and no later than 2.1 s of engine
            // time.
            Run(1.8f);
            Assert.False(joined);
            Run(0.3f);
            Assert.True(joined);
        }

        [Fact]
        public void LoadProfileGivesTheGuestProfile()
        {
            Proto.Profile got = default(Proto.Profile);
            core.MainMenuOnLoadProfileSucceed += p => got = p;
            core.MainMenuLoadProfileReq();
            Assert.Equal("Guest 111", got.Name);
            Assert.Equal(123131231UL, got.Chips);
        }

        [Fact]
        public void LobbyCategoriesListTheirTables()
        {
            Proto.LobbyCategoriesInfo got = default(Proto.LobbyCategoriesInfo);
            core.LobbyOnCategoriesSucceed += c => got = c;
            core.LobbyCategoriesReq();
            Assert.Equal(new[] { "Starter", "Pro" }, System.Array.ConvertAll(got.Categories, c => c.name));
            Assert.Equal(new uint[] { 3, 4 }, got.Categories[1].tables);
        }
    }
}
