using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartTests : EngineTest
    {
        static Text TextAt(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<Text>();
        }

        [Fact]
        public void OfflineStartReachesTheMainMenu()
        {
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LoadingView>();
            Run(0.1f);
            Assert.Equal("Checking servers...", TextAt(canvas, "Status Text").text);
            Run(3.2f);
            Assert.Equal("MainMenu", SceneManager.activeScene);
        }

        [Fact]
        public void OfflineLobbyListsACategorysTablesAndJoinsOneIntoTheRoom()
        {
            GameCore.Instance.Init(GameCore.RunningMode.Offline);
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LobbyView>();
            Run(0.1f);
            canvas.transform.Find("Categories/Category 2").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("5/9", TextAt(canvas, "Tables/Table 3/Players Text").text);
            Assert.Equal("Buy-in 100 - 10000", TextAt(canvas, "Tables/Table 4/BuyIn Text").text);
            canvas.transform.Find("Tables/Table 4/Join Button").GetComponent<Button>().onClick.Invoke();
            Run(0.1f);
            Assert.Equal("Room", SceneManager.activeScene);
        }
    }
}

namespace Tests
{
    public class StartOnlineTests : OnlineTest
    {
        [Fact]
        public void OnlineStartLogsInAsANewGuestAndReachesTheMainMenu()
        {
            Settings.Uid = 0;
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LoadingView>().mode = GameCore.RunningMode.LocalSandboxServer;
            Until(() => SceneManager.activeScene == "MainMenu", "the main menu");
            Assert.NotEqual(0u, Settings.Uid);
        }

        [Fact]
        public void LobbyListsTheServersTablesAndJoinsOneIntoTheRoom()
        {
            Login();
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LobbyView>();
            Text category = canvas.transform.Find("Categories/Category 1/Name Text").GetComponent<Text>();
            Until(() => category.text.Length > 0, "the categories");
            canvas.transform.Find("Categories/Category 1").GetComponent<Button>().onClick.Invoke();
            Text players = canvas.transform.Find("Tables/Table 1/Players Text").GetComponent<Text>();
            Until(() => players.text.Length > 0, "the table's info");
            Assert.Equal("1/9", players.text);
            canvas.transform.Find("Tables/Table 1/Join Button").GetComponent<Button>().onClick.Invoke();
            Until(() => SceneManager.activeScene == "Room", "the room");
        }

        [Fact]
        public void AFailedJoinShowsItsError()
        {
            Login();
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LobbyView>();
            Run(0.1f);
            core.LobbyJoinTableReq(99);
            Text error = canvas.transform.Find("Error Text").GetComponent<Text>();
            Until(() => error.text.Length > 0, "the join error");
            Assert.Equal("no table 99", error.text);
            Assert.Null(SceneManager.activeScene);
        }
    }
}
