/*
 * Drives the loading, main menu and lobby views on the engine's simulated clock, then checks their
 * text fields and which scene is active. The offline tests start from the base fixture as it
 * stands. The online class restarts the engine against the local sandbox server and reloads the
 * saved preferences each time. This lets one guest identity be followed through a sign-up, a
 * sign-out and the restarts between them. Tests either advance a fixed span with Run or wait on a
 * labelled condition with Until.
 */
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StartTests : EngineTest
    {
        /// <summary>
        /// Looks up a descendant by its slash-separated path below root, such as "Tables/Table
        /// 3/Players Text", and takes its Text component.
        /// </summary>
        static Text TextAt(GameObject root, string path)
        {
            return root.transform.Find(path).GetComponent<Text>();
        }

        [Fact]
        public void OfflineStartReachesTheMainMenu()
        {
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LoadingView>();
            // The short first step lets the view start and show its status line. The longer step
            // that follows must cover the whole offline start before MainMenu becomes active.
            Run(0.1f);
            Assert.Equal("Checking servers...", TextAt(canvas, "Status Text").text);
            Run(3.2f);
            Assert.Equal("MainMenu", SceneManager.activeScene);
        }

        [Fact]
        public void AStartWhoseServerListCantBeFetchedShowsTheFailure()
        {
            GameObject canvas = new GameObject("Canvas");
            // The mode is set right after AddComponent, before any time passes, so the view starts
            // against the sandbox server rather than offline.
            canvas.AddComponent<LoadingView>().mode = GameCore.RunningMode.LocalSandboxServer;
            Text status = TextAt(canvas, "Status Text");
            // Waits for any status other than empty or the checking message, so only the ending of
            // the failure text is pinned.
            Until(() => status.text != "" && status.text != "Checking servers...", "the failure");
            Assert.EndsWith("(404)", status.text);
            // The failed start must not load any scene.
            Assert.Null(SceneManager.activeScene);
        }

        [Fact]
        public void OfflineLobbyListsACategorysTablesAndJoinsOneIntoTheRoom()
        {
            // The lobby reads its data through the game core, so the core is initialised offline
            // before the view is added.
            GameCore.Instance.Init(GameCore.RunningMode.Offline);
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LobbyView>();
            Run(0.1f);
            // Choosing the second category fills the table rows. In the offline data, table 3
            // holds 5 of 9 players and table 4 offers a buy-in of 100 to 10000.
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
        /// <summary>
        /// Set by the scene loader in Start, so after each restart the assertions see the newly
        /// created menu, not the previous one.
        /// </summary>
        MainMenuView menu;

        // A start as the device makes it: the engine afresh, the saved preferences read again.
        void Start()
        {
            // The network core is closed before the engine reset, so no connection from the
            // previous start remains.
            NetProto.NetCore.Instance.Close();
            Engine.Reset();
            // Reloading the kept preferences is what lets the guest identity carry over from one
            // start to the next.
            PlayerPrefs.Load(prefs);
            // Whatever scene name is loaded, the loader builds a fresh main menu and keeps it in
            // menu.
            SceneManager.sceneLoader = name => menu = new GameObject("Canvas").AddComponent<MainMenuView>();
            new GameObject("Canvas").AddComponent<LoadingView>().mode = GameCore.RunningMode.LocalSandboxServer;
            Until(() => SceneManager.activeScene == "MainMenu", "the main menu");
            // Gives the new menu a moment to run its own start before the test inspects it.
            Run(0.1f);
        }

        [Fact]
        public void OnlineStartKeepsTheGuestAfterSignUpLogsInByEmailAndAfterSignOutAsTheGuest()
        {
            Start();
            uint guest = Settings.Uid;
            // A first online start must leave a guest uid that is not zero.
            Assert.NotEqual(0u, guest);
            Start();
            // Restarting with the same preferences must log in as the same guest again.
            Assert.Equal(guest, Settings.Uid);
            Assert.False(menu.transform.Find("ShortCutButtons Group/SignOut Button").gameObject.activeSelf);

            menu.transform.Find("ShortCutButtons Group/SignIn Button").GetComponent<Button>().onClick.Invoke();
            menu.transform.Find("SignIn Dialog/Email InputField").GetComponent<InputField>().text = "ann@example.com";
            menu.transform.Find("SignIn Dialog/Password InputField").GetComponent<InputField>().text = "secret";
            // A sign-up ends with the quit dialog reporting a disconnect. The next Start must then
            // log in by email while keeping the guest's uid, and it must show the sign-out button.
            menu.transform.Find("SignIn Dialog/SignUp Button").GetComponent<Button>().onClick.Invoke();
            Until(() => menu.transform.Find("Quit Dialog/Title Text").GetComponent<Text>().text == "Disconnected from server", "the disconnect");
            Start();
            Assert.Equal((int)Proto.LoginMethods.EMAIL, Settings.LoginMethod);
            Assert.Equal(guest, Settings.Uid);
            Assert.True(menu.transform.Find("ShortCutButtons Group/SignOut Button").gameObject.activeSelf);

            menu.transform.Find("ShortCutButtons Group/SignOut Button").GetComponent<Button>().onClick.Invoke();
            // Signing out asks the application to quit. The flag is cleared so the following Start
            // is not affected by it.
            Assert.True(Application.quitRequested);
            Application.quitRequested = false;
            Start();
            // After the sign-out, the next start logs in by UUID again, as a guest.
            Assert.Equal((int)Proto.LoginMethods.UUID, Settings.LoginMethod);
            Assert.False(menu.transform.Find("ShortCutButtons Group/SignOut Button").gameObject.activeSelf);
        }

        [Fact]
        public void LobbyListsTheServersTablesAndJoinsOneIntoTheRoom()
        {
            Login();
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<LobbyView>();
            Text category = canvas.transform.Find("Categories/Category 1/Name Text").GetComponent<Text>();
            // The category names arrive from the server, so the test waits on the first one before
            // pressing it.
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
            // The request for table 99 is sent straight through the core, not through a Join
            // button. The server's refusal must show in Error Text, and no room is entered.
            core.LobbyJoinTableReq(99);
            Text error = canvas.transform.Find("Error Text").GetComponent<Text>();
            Until(() => error.text.Length > 0, "the join error");
            Assert.Equal("no table 99", error.text);
            Assert.Null(SceneManager.activeScene);
        }
    }
}
