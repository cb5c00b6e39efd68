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
            canvas.transform.Find("Categories/Pro Button").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("5/9", TextAt(canvas, "Tables/Table 3/Players Text").text);
            Assert.Equal("Buy-in 100 - 10000", TextAt(canvas, "Tables/Table 4/BuyIn Text").text);
            canvas.transform.Find("Tables/Table 4/Join Button").GetComponent<Button>().onClick.Invoke();
            Run(0.1f);
            Assert.Equal("Room", SceneManager.activeScene);
        }
    }
}
