using System.Linq;
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main menu as the MainMenu scene makes it on a guest's login, before GameCore asks for
    /// the daily lottery.
    /// </summary>
    public class MainMenuOnlineTests : OnlineTest
    {
        /// <summary>
        /// Replaced each time a later Login succeeds, because the handler added in the constructor
        /// stays subscribed.
        /// </summary>
        MainMenuView menu;

        public MainMenuOnlineTests()
        {
            // This handler is added before Login adds its own, so the menu is built before Login's
            // wait ends and exists once the constructor returns.
            core.LoadingOnLoginSucceed += () => menu = new GameObject("Canvas").AddComponent<MainMenuView>();
            Login();
        }

        public override void Dispose()
        {
            // The store test switches paid answers on; switching them off here keeps later tests
            // from seeing paid purchases.
            Billing.AppStore.AnswerPaidForTests(false);
            base.Dispose();
        }

        T At<T>(string path) where T : class
        {
            return menu.transform.Find(path).GetComponent<T>();
        }

        [Fact]
        public void HeaderShowsTheProfileAndTheDailyLotteryAndTheNotice()
        {
            Text name = At<Text>("Profile Panel/Profile Button/Name Text");
            Image avatar = At<Image>("Profile Panel/Profile Button/AvatarBg/Avatar Mask/Avatar Image");
            // Both the name and the sprite are awaited, so the checks below never read a header
            // that is only partly filled.
            Until(() => name.text != string.Empty && avatar.sprite != null, "the profile and its avatar");
            Assert.Equal("Guest" + Settings.Uid, name.text);
            // A new guest starts with 11000 chips, the same balance the room's buy-in offer
            // reports.
            Assert.Equal("11000", At<Text>("Profile Panel/Profile Button/Chips Text").text);
            Assert.Equal(1, avatar.sprite.texture.width);
            Assert.True(At<Transform>("DailyLottery Dialog").gameObject.activeSelf);
            Assert.Equal("1000", At<Text>("DailyLottery Dialog/Chips Text").text);
            Assert.Contains("Welcome, Guest" + Settings.Uid, At<Text>("Notice Dialog/Content BG/Content Text").text);
        }

        [Fact]
        public void OnlinePlayersShowTheRobotFeaturedThenAsAFriend()
        {
            Transform featured = At<Transform>("Online Featured Players");
            // The entry at index 1 is read as a player, and its object name holds that player's
            // uid.
            Until(() => featured.childCount > 1, "the featured players");
            uint robot = uint.Parse(featured.GetChild(1).gameObject.name);
            Assert.True(featured.GetChild(1).gameObject.activeSelf);

            Transform friends = At<Transform>("Online Friends/Friends Text/friends");
            // Adding the featured robot as a friend makes it appear in the online-friends list
            // after a fresh request.
            core.ProfileFriendAddReq(robot);
            core.MainMenuHoldemOnlineFriendsReq();
            Until(() => friends.childCount > 1, "the online friends");
            Assert.Equal(robot.ToString(), friends.GetChild(1).gameObject.name);
        }

        [Fact]
        public void InboxShowsTheBotsWelcomeAndSendsAReply()
        {
            Text badge = At<Text>("ShortCutButtons Group/Inbox Button/inbox/Text");
            // The bot's welcome is the only unread message.
            Until(() => badge.text == "1", "the unread count");

            At<Button>("ShortCutButtons Group/Inbox Button").onClick.Invoke();
            Transform row = At<Transform>("Inbox Dialog/List").GetChild(0);
            Until(() => row.Find("Amount Text").GetComponent<Text>().text == "1", "the inbox list");
            // The first row is the bot, uid 10001, with one message.
            Assert.Equal("10001", row.Find("Uid Text").GetComponent<Text>().text);

            row.GetComponent<Button>().onClick.Invoke();
            Transform messages = At<Transform>("Inbox Dialog/Detail/Messages");
            // Opening the row loads exactly one message, which begins with "Welcome".
            Until(() => messages.childCount == 1 && messages.GetChild(0).GetComponent<Text>().text.StartsWith("Welcome"), "the detail");

            Text result = At<Text>("Inbox Dialog/Detail/Result Text");
            At<InputField>("Inbox Dialog/Detail/Message InputField").text = "thanks";
            At<Button>("Inbox Dialog/Detail/Send Button").onClick.Invoke();
            Until(() => result.text == "Message sent.", "the reply sent");
            // The second send, with no new text typed, is refused.
            At<Button>("Inbox Dialog/Detail/Send Button").onClick.Invoke();
            Until(() => result.text == "message not sent", "the empty reply refused");
        }

        [Fact]
        public void EachRateAnswerClosesTheQuestionForGood()
        {
            // Each answer is tried as a fresh guest, because the loop logs in again at the end of
            // each pass.
            foreach (string answer in new[] { "Yes", "Later", "No" })
            {
                Transform rate = At<Transform>("Rate Dialog");
                Until(() => rate.gameObject.activeSelf, "the rate question");
                At<Button>("Rate Dialog/" + answer + " Button").onClick.Invoke();
                Assert.False(rate.gameObject.activeSelf);

                // Asked again, the server stays silent: the profile asked after it comes back first.
                Text name = At<Text>("Profile Panel/Profile Button/Name Text");
                // Clearing the name lets the wait below notice when the profile answer arrives.
                name.text = string.Empty;
                core.MainMenuAppstoreRateReq();
                core.MainMenuLoadProfileReq();
                Until(() => name.text != string.Empty, "the profile");
                Assert.False(rate.gameObject.activeSelf);

                // The old menu is destroyed and Uuid cleared, so the next Login signs in as a new
                // guest and the constructor's handler builds a new menu for it.
                Object.Destroy(menu.gameObject);
                Settings.Uuid = null;
                Login();
            }
        }

        [Fact]
        public void SignUpWithANewEmailDisconnectsAndWithATakenOneShowsTheError()
        {
            At<Button>("ShortCutButtons Group/SignIn Button").onClick.Invoke();
            At<InputField>("SignIn Dialog/Email InputField").text = "ann@example.com";
            At<InputField>("SignIn Dialog/Password InputField").text = "secret";
            At<Button>("SignIn Dialog/SignUp Button").onClick.Invoke();
            // A sign-up with a new email ends the session, shown as the disconnect title on the
            // quit dialog.
            Until(() => At<Text>("Quit Dialog/Title Text").text == "Disconnected from server", "the disconnect");
            Assert.Equal("ann@example.com", Settings.Email);
            // Both the email and the email login method are saved in Settings.
            Assert.Equal((int)Proto.LoginMethods.EMAIL, Settings.LoginMethod);

            // Back as the same player, whose email is now taken.
            Object.Destroy(menu.gameObject);
            // Uuid is left unchanged here, so this logs back in as the same player.
            Login();
            At<Button>("ShortCutButtons Group/SignIn Button").onClick.Invoke();
            At<InputField>("SignIn Dialog/Email InputField").text = "ann@example.com";
            At<InputField>("SignIn Dialog/Password InputField").text = "other";
            At<Button>("SignIn Dialog/SignUp Button").onClick.Invoke();
            Text message = At<Text>("SignIn Dialog/Message Text");
            Until(() => message.text != string.Empty, "the sign-up error");
            Assert.StartsWith("Sign up with email failed", message.text);
            Assert.True(At<Transform>("SignIn Dialog").gameObject.activeSelf);
            Assert.Equal(string.Empty, Settings.Email);
        }

        [Fact]
        public void ProfileSaveUpdatesTheServerAndTheHeader()
        {
            At<Button>("Profile Panel/Profile Button").onClick.Invoke();
            InputField name = At<InputField>("Profile Dialog/Name InputField");
            // The dialog's fields are filled from a profile answer, so the test waits for the name
            // first.
            Until(() => name.text != string.Empty, "the profile");
            Assert.Equal("Guest" + Settings.Uid, name.text);
            Assert.Equal("United States", At<Text>("Profile Dialog/Country Text").text);

            name.text = "Ann";
            At<InputField>("Profile Dialog/Status InputField").text = "on a roll";
            At<Button>("Profile Dialog/Save Button").onClick.Invoke();
            // The header name changes only once the save has gone through, so the test waits for
            // it.
            Until(() => At<Text>("Profile Panel/Profile Button/Name Text").text == "Ann", "the header");
            Assert.False(At<Transform>("Profile Dialog").gameObject.activeSelf);
            Assert.Equal("on a roll", Settings.Status);
        }

        [Fact]
        public void AvatarButtonUploadsTheCamerasPictureThatTheServerThenAnswers()
        {
            At<Button>("Profile Panel/Profile Button").onClick.Invoke();
            At<Button>("Profile Dialog/Avatar Button").onClick.Invoke();
            // The avatar path on the API server, built from this guest's uid.
            string url = core.APIServer + "/profiles/" + Settings.Uid + "/avatar/s/" + Settings.Uid;
            WWW avatar = new WWW(url);
            Until(() =>
            {
                // A finished download that is not yet 256 pixels wide is requested again, since an
                // earlier answer can still hold the old avatar.
                if (avatar.isDone && avatar.texture.width != 256) avatar = new WWW(url);
                return avatar.isDone && avatar.texture.width == 256;
            }, "the uploaded avatar");
            // The raw bytes are decoded as PNG so the check reads the stored image's size, not
            // only the texture built by the download.
            BigGustave.Png png = BigGustave.Png.Open(avatar.bytes);
            Assert.Equal((256, 256), (png.Width, png.Height));
        }

        [Fact]
        public void LeaderboardsListThePlayersByChipsAndMyPlace()
        {
            At<Button>("BigButtons Group/Leaderboards Button").onClick.Invoke();
            Transform list = At<Transform>("Leaderboards Dialog/List");
            // The list holds two players in all: the bot and the guest.
            Until(() => list.childCount == 2, "the leaderboards");
            LeaderboardsItem first = list.GetChild(0).GetComponent<LeaderboardsItem>();
            LeaderboardsItem mine = At<LeaderboardsItem>("Leaderboards Dialog/My Item");
            Assert.Equal("Robot", first.name.text);
            // The leader shows the first cup.
            Assert.True(first.cup1.activeSelf);
            Assert.Equal("Guest" + Settings.Uid, list.GetChild(1).GetComponent<LeaderboardsItem>().name.text);
            // The guest's own row, shown separately, is second with the second cup and 11000
            // chips.
            Assert.True(mine.cup2.activeSelf);
            Assert.Equal("11000", mine.left.text);
        }

        [Fact]
        public void TournamentsListPlayersThenCountriesThenACountrysPlayers()
        {
            At<Button>("BigButtons Group/Tournaments Button").onClick.Invoke();
            Transform players = At<Transform>("Tournaments Dialog/Individual List");
            // The individual list holds the same two players.
            Until(() => players.childCount == 2, "the players");
            Assert.NotEqual(string.Empty, At<Text>("Tournaments Dialog/Remaining Text").text);

            At<Button>("Tournaments Dialog/Country Button").onClick.Invoke();
            Transform countries = At<Transform>("Tournaments Dialog/Country List");
            Until(() => countries.childCount == 2, "the countries");
            // Both country rows are searched by their text, since the test does not depend on
            // their order.
            Transform canada = Enumerable.Range(0, 2).Select(countries.GetChild)
                .First(c => c.Find("Country Text").GetComponent<Text>().text == "Canada");

            canada.GetComponent<Button>().onClick.Invoke();
            Transform top = At<Transform>("Tournaments Dialog/Players List");
            Until(() => top.childCount == 1, "Canada's players");
            // Opening a country hides the individual list and shows that country's players, where
            // the bot is the only entry.
            Assert.False(players.gameObject.activeSelf);
            Assert.Equal("Robot", top.GetChild(0).GetComponent<LeaderboardsItem>().name.text);
        }

        [Fact]
        public void StoreListsTheSkusAndAPurchaseIsLeftUnpaidUnlessTheStorePays()
        {
            At<Button>("ShortCutButtons Group/Store Button").onClick.Invoke();
            Transform pack = At<Transform>("Store Dialog/Items/chips_10k");
            // Waiting for the price shows that the store list has arrived.
            Until(() => pack.Find("Price Text").GetComponent<Text>().text == "0.99", "the store list");
            Assert.Equal("10,000 chips", pack.Find("Name Text").GetComponent<Text>().text);

            Text result = At<Text>("Store Dialog/Result Text");
            pack.Find("Buy Button").GetComponent<Button>().onClick.Invoke();
            // With paid answers off, the store reports the purchase as unpaid and no chips are
            // added.
            Until(() => result.text == "The purchase was not paid.", "the unpaid purchase");

            Billing.AppStore.AnswerPaidForTests(true);
            pack.Find("Buy Button").GetComponent<Button>().onClick.Invoke();
            Until(() => result.text.StartsWith("Thank you"), "the paid purchase");
            At<Button>("Store Dialog/Close Button").onClick.Invoke();
            // Closing the store reloads the header: 11000 + 10000 from the pack = 21000.
            Until(() => At<Text>("Profile Panel/Profile Button/Chips Text").text == "21000", "the chips reloaded");
        }

        [Fact]
        public void PlayNowLoadsTheRoomScene()
        {
            // The scene loader is replaced with a no-op, so only the active scene name changes.
            SceneManager.sceneLoader = name => { };
            At<Button>("BigButtons Group/PlayNow Button").onClick.Invoke();
            Until(() => SceneManager.activeScene == "Room", "the Room scene");
        }
    }
}
