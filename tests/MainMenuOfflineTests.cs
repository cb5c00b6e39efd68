/*
 * Builds MainMenuView with GameCore in offline mode and drives it through its buttons, input
 * fields and keys, checking the texts and panels it shows. The constructor runs Init before it
 * adds the view, then steps the engine by 0.1 seconds before any test reads the view. At resolves
 * a child by its path under the canvas. Dispose puts back the platform and the quit flag that the
 * escape test changes, so later tests start as a Linux player with no quit pending.
 */
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MainMenuOfflineTests : EngineTest
    {
        readonly MainMenuView menu;

        public MainMenuOfflineTests()
        {
            GameCore.Instance.Init(GameCore.RunningMode.Offline);
            menu = new GameObject("Canvas").AddComponent<MainMenuView>();
            Engine.Step(0.1f);
        }

        public override void Dispose()
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.quitRequested = false;
            base.Dispose();
        }

        /// <summary>
        /// Transform.Find returns null for a wrong path, so a renamed object fails here with a null
        /// reference rather than with an assertion.
        /// </summary>
        T At<T>(string path) where T : class
        {
            return menu.transform.Find(path).GetComponent<T>();
        }

        [Fact]
        public void StartShowsTheGuestProfileAndTheRateQuestionAndTestShowsTheLotteryAndTheBadge()
        {
            Assert.Equal("Guest 111", At<Text>("Profile Panel/Profile Button/Name Text").text);
            Assert.Equal("123131231", At<Text>("Profile Panel/Profile Button/Chips Text").text);
            // Offline mode fills the header from fixed guest values and shows the rate question
            // straight away.
            Assert.True(At<Transform>("Rate Dialog").gameObject.activeSelf);
            Assert.True(menu.GetComponent<MainMenuDebuggerController>().enabled);

            At<Button>("Test Button").onClick.Invoke();
            Assert.Equal("1024", At<Text>("DailyLottery Dialog/Chips Text").text);
            Assert.True(At<Transform>("ShortCutButtons Group/Inbox Button/inbox").gameObject.activeSelf);
            Assert.Equal("5", At<Text>("ShortCutButtons Group/Inbox Button/inbox/Text").text);
            menu.SetInboxNewMessagesCount(100);
            // Counts above 99 are shown as "99+".
            Assert.Equal("99+", At<Text>("ShortCutButtons Group/Inbox Button/inbox/Text").text);
        }

        [Fact]
        public void ProfileSaveKeepsTheEditInSettings()
        {
            At<Button>("Profile Panel/Profile Button").onClick.Invoke();
            At<InputField>("Profile Dialog/Name InputField").text = "Ann";
            At<InputField>("Profile Dialog/Status InputField").text = "on a roll";
            At<Button>("Profile Dialog/Save Button").onClick.Invoke();
            Assert.False(At<Transform>("Profile Dialog").gameObject.activeSelf);
            Assert.Equal("Ann", Settings.NickName);
            Assert.Equal("on a roll", Settings.Status);
        }

        [Fact]
        public void PlayNowLoadsTheRoomSceneAfterTheSimulatedJoin()
        {
            string loaded = null;
            SceneManager.sceneLoader = name => loaded = name;
            At<Button>("BigButtons Group/PlayNow Button").onClick.Invoke();
            // 2.2 seconds of engine time is enough for the simulated join to finish and the Room
            // scene to be loaded.
            Run(2.2f);
            Assert.Equal("Room", SceneManager.activeScene);
            Assert.Equal("Room", loaded);
        }

        [Fact]
        public void PlayNowDoesNotPullTheLobbyIntoTheRoom()
        {
            SceneManager.sceneLoader = name => { };
            At<Button>("BigButtons Group/PlayNow Button").onClick.Invoke();
            // Lobby is pressed while the play-now join is still pending.
            At<Button>("BigButtons Group/Lobby Button").onClick.Invoke();
            Run(2.2f);
            // The pending join must not switch the scene away from the lobby once it completes.
            Assert.Equal("Lobby", SceneManager.activeScene);
        }

        [Fact]
        public void EscapeOnAndroidAsksToQuitAndYesQuits()
        {
            Input.Press(KeyCode.Escape);
            Engine.Step(0.1f);
            // Before the platform is switched, Escape leaves the quit dialog closed.
            Assert.False(At<Transform>("Quit Dialog").gameObject.activeSelf);

            // Releasing the key first makes the next press a fresh key-down on Android.
            Input.Release(KeyCode.Escape);
            Application.platform = RuntimePlatform.Android;
            Input.Press(KeyCode.Escape);
            Engine.Step(0.1f);
            Assert.True(At<Transform>("Quit Dialog").gameObject.activeSelf);
            Assert.Equal("Exit", At<Text>("Quit Dialog/Title Text").text);
            At<Button>("Quit Dialog/Yes Button").onClick.Invoke();
            Assert.True(Application.quitRequested);
        }
    }
}
