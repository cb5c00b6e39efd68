/*
 * Runs the main menu screen. Awake finds each button, text and dialog under this object by its
 * hierarchy path, wires up their clicks and closes most of the dialogs. OnEnable then subscribes
 * to the main-menu events of the GameCore singleton, and Start sends the first requests, whose
 * replies come back through those handlers. The replies fill in the profile header (name, chips,
 * avatar, flag and country offset), the inbox badge, the two online-player lists and several
 * dialogs. Sign-in state is kept in Settings.Email, Settings.Password and Settings.LoginMethod.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Solvirex.Dalrarix.Networking;
using static Solvirex.Dalrarix.Networking.Proto;
using System;
public class MainMenuView : MonoBehaviour {
    MainMenuDebuggerController debugger;
    Button btnPlayNow;
    Button btnTest;

    Button btnInbox;
    Button btnProfile;
    Button btnLeaderboards;
    Button btnTournaments;

    Button btnStore;
    Button btnFriends;
    Button btnSettings;
    Button btnSignIn;
    Button btnSignOut;

    Button btnLobby;
    Button btnVote;

    GameObject inbox;
    Text inboxText;
    Text txtVersion;
    public ProfileDialogView dlgProfile;
    InboxDialogView dlgInbox;
    StoreDialogView dlgStore;
    TournamentsDialogView dlgTournaments;
    LeaderboardsDialogView dlgLeaderboards;
    OnlineFriendsView onlineFriends;
    OnlineFriendsView onlineFeaturedPlayers;

    WebImage imgProfileAvatar;
    Text txtProfileName;
    Text txtProfileChips;
    Text txtProfileGolds;
    Text txtCountryOffset;
    QueryDialogView dlgQuit;
    QueryDialogView dlgRate;
    SettingsDialogView dlgSettings;
    DailyLotteryDialogView dlgDailyLottery;
    SignUpDialogView dlgSignUp;
    public ProfileMiniDialogView dlgProfileMini;
    NoticeDialogView dlgNotice;
    Button btnDownLoadPro;
    /// <summary>
    /// Arrow objects next to the country offset; loadProfile turns on at most one of them, chosen
    /// by the sign of the offset.
    /// </summary>
    GameObject up;
    GameObject down;
    Image flag;
    public GameObject loading;

    /// <summary>
    /// loadProfile indexes this array by the integer value of CountryCodeAlpha3, so it needs an
    /// entry at every enum value the server can send.
    /// </summary>
    public Sprite[] countries;

    void Awake()
    {
        debugger = GetComponent<MainMenuDebuggerController>();
        // The debugger must be fetched before btnTest is wired, because its doTest method is the
        // test button's click handler.
        debugger.enabled = Singleton<GameCore>.Instance.OfflineMode;

        // Every lookup is relative to this object. If a child is renamed or moved, Find returns
        // null and the GetComponent call that follows throws.
        btnPlayNow = transform.Find("BigButtons Group/PlayNow Button").GetComponent<Button>();
        btnPlayNow.onClick.AddListener(PlayNow);

        btnTest = transform.Find("Test Button").GetComponent<Button>();
        btnTest.gameObject.SetActive(Singleton<GameCore>.Instance.OfflineMode);
        btnTest.onClick.AddListener(debugger.doTest);

        btnLobby = transform.Find("BigButtons Group/Lobby Button").GetComponent<Button>();
        btnLobby.onClick.AddListener(doLobby);
        btnInbox = transform.Find("ShortCutButtons Group/Inbox Button").GetComponent<Button>();
        btnInbox.onClick.AddListener(openInboxDialog);
        // This badge is shown, hidden and relabelled by SetInboxNewMessagesCount.
        inbox = btnInbox.transform.FindChild("inbox").gameObject;
        inboxText = inbox.transform.FindChild("Text").GetComponent<Text>();

        btnProfile = transform.Find("Profile Panel/Profile Button").GetComponent<Button>();
        btnProfile.onClick.AddListener(openProfileDialog);
        imgProfileAvatar = btnProfile.transform.Find("AvatarBg/Avatar Mask/Avatar Image").GetComponent<WebImage>();
        txtProfileName = btnProfile.transform.Find("Name Text").GetComponent<Text>();
        txtProfileChips = btnProfile.transform.Find("Chips Text").GetComponent<Text>();
        txtProfileGolds = btnProfile.transform.Find("Golds Text").GetComponent<Text>();
        txtCountryOffset = btnProfile.transform.Find("Offset Text").GetComponent<Text>();
        up = btnProfile.transform.Find("Up").gameObject;
        down = btnProfile.transform.Find("Down").gameObject;
        dlgProfile = transform.Find("Profile Dialog").GetComponent<ProfileDialogView>();
        // The profile dialog starts hidden. Its save and avatar events are hooked once here rather
        // than in OnEnable, so they are never unhooked.
        dlgProfile.Close();
        dlgProfile.OnUploadAvatar += uploadAvatar;
        dlgProfile.OnSave += saveProfile;

        btnTournaments = transform.Find("BigButtons Group/Tournaments Button").GetComponent<Button>();
        btnTournaments.onClick.AddListener(openTournamentsDialog);
        btnLeaderboards = transform.Find("BigButtons Group/Leaderboards Button").GetComponent<Button>();
        btnLeaderboards.onClick.AddListener(openLeaderboardsDialog);

        btnStore = transform.Find("ShortCutButtons Group/Store Button").GetComponent<Button>();
        btnStore.onClick.AddListener(openStoreDialog);
        btnFriends = transform.Find("ShortCutButtons Group/Friends Button").GetComponent<Button>();
        btnFriends.onClick.AddListener(openFriendsDialog);
        btnSettings = transform.Find("ShortCutButtons Group/Settings Button").GetComponent<Button>();
        btnSettings.onClick.AddListener(openSettingsDialog);

        if (Application.platform == RuntimePlatform.TizenPlayer)
        {
            btnSettings.gameObject.SetActive(false);
        }

        btnSignIn = transform.Find("ShortCutButtons Group/SignIn Button").GetComponent<Button>();
        btnSignIn.onClick.AddListener(openSignUpDialog);
        // Exactly one of sign-in and sign-out is visible, chosen by whether an email is stored.
        // This runs only in Awake, so a change to Settings.Email does not update the buttons until
        // the scene loads again.
        btnSignIn.gameObject.SetActive(string.IsNullOrEmpty(Settings.Email) );

        btnSignOut = transform.Find("ShortCutButtons Group/SignOut Button").GetComponent<Button>();
        btnSignOut.onClick.AddListener(onSignOut);
        btnSignOut.gameObject.SetActive(!string.IsNullOrEmpty(Settings.Email) );

        btnVote = transform.Find("ShortCutButtons Group/Vote Button").GetComponent<Button>();
        btnVote.onClick.AddListener(openStoreSellerPage);

        txtVersion = transform.Find("Version Text").GetComponent<Text>();

        dlgInbox = transform.Find("Inbox Dialog").GetComponent<InboxDialogView>();
        dlgInbox.Close();

        dlgTournaments = transform.Find("Tournaments Dialog").GetComponent<TournamentsDialogView>();
        dlgTournaments.Close();

        dlgLeaderboards = transform.Find("Leaderboards Dialog").GetComponent<LeaderboardsDialogView>();
        dlgLeaderboards.Close();

        dlgStore = transform.Find("Store Dialog").GetComponent<StoreDialogView>();
        dlgStore.Close();

        onlineFeaturedPlayers = transform.Find("Online Featured Players").GetComponent<OnlineFriendsView>();
        onlineFriends = transform.Find("Online Friends/Friends Text/friends").GetComponent<OnlineFriendsView>();

        dlgQuit = transform.Find("Quit Dialog").GetComponent<QueryDialogView>();
        dlgQuit.Close();
        // The disconnect message in onDisconnected reuses this dialog, so pressing yes there also
        // quits the app.
        dlgQuit.onYes = quitApp;

        dlgRate = transform.Find("Rate Dialog").GetComponent<QueryDialogView>();
        var dlgRateYes = transform.Find("Rate Dialog/Yes Button").GetComponent<Button>();
        // Each rate button closes the dialog before it sends its own request.
        dlgRateYes.onClick.AddListener(()=>{
            dlgRate.Close();
            appstoreRateLikeIt();
        });

        var dlgRateLater = transform.Find("Rate Dialog/Later Button").GetComponent<Button>();
        dlgRateLater.onClick.AddListener(()=>{
            dlgRate.Close();
            appstoreRateLater();
        });

        var dlgRateNo = transform.Find("Rate Dialog/No Button").GetComponent<Button>();
        dlgRateNo.onClick.AddListener(()=>{
            dlgRate.Close();
            appstoreRateDismiss();
        });

        dlgSettings = transform.Find("Settings Dialog").GetComponent<SettingsDialogView>();
        dlgSettings.Close();

        dlgDailyLottery = transform.Find("DailyLottery Dialog").GetComponent<DailyLotteryDialogView>();
        dlgDailyLottery.Close();

        dlgSignUp = transform.Find("SignIn Dialog").GetComponent<SignUpDialogView>();
        flag = transform.Find("Profile Panel/Profile Button/flag").GetComponent<Image>();
        dlgProfileMini = transform.Find("ProfileMini Dialog").GetComponent<ProfileMiniDialogView>();
        dlgNotice = transform.Find("Notice Dialog").GetComponent<NoticeDialogView>();
        btnDownLoadPro = transform.Find("DownloadPro Button").GetComponent<Button>();
        btnDownLoadPro.gameObject.SetActive(false);
        // The button is hidden first and then shown only when isTizenProVersion is false. That
        // method returns true, so the button stays hidden.
        btnDownLoadPro.gameObject.SetActive(!isTizenProVersion());
        if (btnDownLoadPro != null)
        {
            btnDownLoadPro.onClick.AddListener(downloadProVersion);
        }
    }

    private void uploadAvatar(byte[] data)
    {
        // The upload runs as a coroutine, so waiting for the server does not stall the frame.
        StartCoroutine(_upload_avatar_to_server(data));

    }

    private void saveProfile(string name, string status, CountryCodeAlpha3 country)
    {
        // In offline mode the edit only goes into local Settings. Online, it is sent to the
        // server, and onProfileUpdateSucceed then reloads the profile to refresh the header.
        if (Singleton<GameCore>.Instance.OfflineMode)
        {
            Settings.NickName = name;
            Settings.Status = status;
            Settings.Country = country;
        }
        else
        {
            var req = new ProfileUpdateReqInfo();
            req.nickname = name;
            req.status = status;
            req.country = country;
            Singleton<GameCore>.Instance.MainMenuProfileUpdate(req);

        }
    }

    private IEnumerator _upload_avatar_to_server(byte[] data)
    {
        WWWForm form = new WWWForm();
        form.AddBinaryData("image", data, "profile.png", "image/png");
        // The uid fills both numeric slots. For uid 42 the URL becomes APIServer +
        // "/profiles/42/avatar/b/42", while loadProfile reads the avatar from the
        // ".../avatar/s/..." path.
        string url = string.Format("{0:s}/profiles/{1:d}/avatar/b/{2:d}", Singleton<GameCore>.Instance.APIServer, Settings.Uid, Settings.Uid);
        var w = new WWW(url, form);

        // The request is checked once per frame until it finishes.
        while (!w.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        // A null error means the request succeeded, and the server's reply text is logged.
        if (w.error == null)
        {
            Debug.Log(w.text);
        }
        else
        {
            Debug.Log(w.error);
        }
        // The request is disposed on both the success and the error path.
        w.Dispose();
    }

    // Use this for initialization
    void Start()
    {
        // Unity calls Start after OnEnable, so these requests go out only once their reply
        // handlers are subscribed.
        updateVersionInfo();
        Singleton<GameCore>.Instance.MainMenuHoldemOnlineFriendsReq();
        Singleton<GameCore>.Instance.MainMenuHoldemOnlineFeaturedPlayersReq();
        Singleton<GameCore>.Instance.MainMenuInboxUnreadCountReq();
        Singleton<GameCore>.Instance.MainMenuLoadProfileReq();
        Singleton<GameCore>.Instance.MainMenuNoticeReq();
        Singleton<GameCore>.Instance.MainMenuAppstoreRateReq();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is the hardware back key on these platforms, and it opens the quit confirmation.
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.TizenPlayer){
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OpenQuitDialog();
            }
        }
    }

    void OnEnable()
    {
        // This relies on Awake having already set dlgStore and dlgSignUp, which Unity guarantees
        // by calling Awake before OnEnable.
        dlgStore.OnClose += onStoreDialogClose;
        Singleton<GameCore>.Instance.MainMenuOnDailyLottery += onDailyLottery;
        Singleton<GameCore>.Instance.MainMenuOnInboxUnreadCount += SetInboxNewMessagesCount;
        Singleton<GameCore>.Instance.MainMenuOnOnlineFriends += gotHoldemOnlineFriends;
        Singleton<GameCore>.Instance.MainMenuOnOnlineFeaturedPlayers += gotHoldemOnlineFeaturedPlayers;
        Singleton<GameCore>.Instance.MainMenuOnLoadProfileSucceed += gotProfile;
        Singleton<GameCore>.Instance.MainMenuOnSignUpWithEmailSucceed += onSignUpWithEmailSucceed;
        Singleton<GameCore>.Instance.MainMenuOnSignUpWithEmailFailed += onSignUpWithEmailFailed;
        Singleton<GameCore>.Instance.MainMenuOnPlayNowSucceed += SwitchToRoom;
        Singleton<GameCore>.Instance.OnDisconnected += onDisconnected;
        Singleton<GameCore>.Instance.MainMenuOnProfileUpdateSucceed += onProfileUpdateSucceed;
        Singleton<GameCore>.Instance.MainMenuOnNoticeSucceed += onGotNoticeSucceed;
        Singleton<GameCore>.Instance.MainMenuOnAppstoreRate += onAppstoreRateDialog;
        dlgSignUp.OnClose += onSignUpClose;
        dlgSignUp.OnSignUp += onSignUpSignUp;
    }

    private void onProfileUpdateSucceed()
    {
        // Reloading the profile after a successful update sends the new data back through
        // gotProfile into loadProfile.
        Singleton<GameCore>.Instance.MainMenuLoadProfileReq();
    }

    void OnDisable()
    {
        // This must stay in step with OnEnable: each handler added there is removed here, so the
        // GameCore singleton stops calling into this view once it is disabled or its scene
        // unloads.
        dlgStore.OnClose -= onStoreDialogClose;
        Singleton<GameCore>.Instance.MainMenuOnDailyLottery -= onDailyLottery;
        Singleton<GameCore>.Instance.MainMenuOnInboxUnreadCount -= SetInboxNewMessagesCount;
        Singleton<GameCore>.Instance.MainMenuOnOnlineFriends -= gotHoldemOnlineFriends;
        Singleton<GameCore>.Instance.MainMenuOnOnlineFeaturedPlayers -= gotHoldemOnlineFeaturedPlayers;
        Singleton<GameCore>.Instance.MainMenuOnLoadProfileSucceed -= gotProfile;
        Singleton<GameCore>.Instance.MainMenuOnSignUpWithEmailSucceed -= onSignUpWithEmailSucceed;
        Singleton<GameCore>.Instance.MainMenuOnSignUpWithEmailFailed -= onSignUpWithEmailFailed;
        Singleton<GameCore>.Instance.MainMenuOnPlayNowSucceed -= SwitchToRoom;
        Singleton<GameCore>.Instance.OnDisconnected -= onDisconnected;

        Singleton<GameCore>.Instance.MainMenuOnProfileUpdateSucceed -= onProfileUpdateSucceed;
        Singleton<GameCore>.Instance.MainMenuOnNoticeSucceed -= onGotNoticeSucceed;
        Singleton<GameCore>.Instance.MainMenuOnAppstoreRate -= onAppstoreRateDialog;
        dlgSignUp.OnClose -= onSignUpClose;
        dlgSignUp.OnSignUp -= onSignUpSignUp;
    }

    private void onDailyLottery(uint chips, int next_hours)
    {
        dlgDailyLottery.Open(chips, next_hours);
    }

    void gotHoldemOnlineFriends(uint[] uids)
    {
        addOnlineFriends(uids);
    }

    void gotHoldemOnlineFeaturedPlayers(uint[] uids)
    {
        addOnlineFeaturedPlayers(uids);
    }

    void gotProfile(Solvirex.Dalrarix.Networking.Proto.Profile info)
    {
        Debug.LogFormat("gotProfile country code {0}, name {1}, country offset {2}",
                        info.Country.ToString(),
                        Locale.CountryNames[info.Country],
                        info.CountryOffset);
        // Golds and exp are passed as 0, so the golds text always shows "0" from this path.
        loadProfile(info.Uid, info.Name, info.Chips, 0, 0, info.Country, info.CountryOffset);
    }

    void quitApp()
    {
        Application.Quit();
    }

    void openStoreSellerPage()
    {
        // The store page opens only when the bundle identifier contains the hard-coded package id.
        // In any other build, the Vote button and the rate "like it" choice open nothing.
        if(Application.bundleIdentifier.IndexOf("com.alvivan.texaspoker") > -1){
            Application.OpenURL("market://details?id=com.alvivan.texaspoker");
        }
    }

    void appstoreRateLikeIt()
    {
        Singleton<GameCore>.Instance.MainMenuAppstoreRateLikeItReq();
        openStoreSellerPage();
    }

    void appstoreRateLater()
    {
        Singleton<GameCore>.Instance.MainMenuAppstoreRateLaterReq();
    }

    void appstoreRateDismiss()
    {
        Singleton<GameCore>.Instance.MainMenuAppstoreRateDismissReq();
    }

    void onAppstoreRateDialog()
    {
        dlgRate.Open("Texas Poker", "Please let other people know about this app by posting a good review!!!");
    }

    void onSignUpWithEmailSucceed()
    {
        // Once email sign-up succeeds, the client disconnects from the server.
        Singleton<GameCore>.Instance.DisconnectFromServer();
    }

    void onSignUpWithEmailFailed(int err_no, string msg)
    {
        // The credentials stored by onSignUpSignUp are cleared and login goes back to the UUID
        // guest method. The dialog then reopens with an error so the user can try another address.
        Settings.Email = string.Empty;
        Settings.Password = string.Empty;
        Settings.LoginMethod = (int)LoginMethods.UUID;
        dlgSignUp.Open("Sign up with email failed, please use another email address.");
    }


    void onDisconnected()
    {
        Debug.LogError("TODO:onDisconnected");
        dlgQuit.Open("Disconnected from server", "Please quit and restart app");
    }

    public void SwitchToRoom()
    {
        // GameCore raises this when PlayNow succeeds, and only then does the scene switch.
        SceneManager.LoadScene("Room");
    }

    public void PlayNow()
    {
        // This only sends the request; moving to the room happens later in SwitchToRoom.
        Singleton<GameCore>.Instance.MainMenuPlayNow();
    }

    void doLobby()
    {
        SceneManager.LoadScene("Lobby");
    }

    public void openProfileDialog()
    {
        dlgProfile.Open(Settings.Uid, false);
    }

    void openTournamentsDialog()
    {
        dlgTournaments.Open();
    }

    void openLeaderboardsDialog()
    {
        dlgLeaderboards.Open();
    }

    void openStoreDialog()
    {
        dlgStore.Open();
    }

    public void OpenQuitDialog()
    {
        dlgQuit.Open("Exit", "Are you sure you want to close the app?");
    }
    void openFriendsDialog()
    {
        Debug.Log("TODO: openFriendsDialog");
    }

    void openSettingsDialog()
    {
        dlgSettings.Open();
    }

    void openSignUpDialog()
    {
        dlgSignUp.Open(string.Empty);
    }

    void onSignOut()
    {
        // Sign out forgets the email login, so the next start logs in as the guest, then quits.
        Settings.Email = string.Empty;
        Settings.Password = string.Empty;
        Settings.LoginMethod = (int)LoginMethods.UUID;
        Application.Quit();
    }

    void openInboxDialog()
    {
        dlgInbox.Open();
    }

    void updateVersionInfo()
    {
        txtVersion.text = Application.version;
    }

    void loadProfile(uint uid, string name, ulong chips, uint golds, uint exp, CountryCodeAlpha3 country, int countryOffset)
    {
        txtProfileName.text = name;
		txtProfileChips.text = chips.ToString();
		txtProfileGolds.text = golds.ToString();
        imgProfileAvatar.Load(Singleton<GameCore>.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + uid);
        // Country is cast to an int to index countries. For example, an enum value of 5 selects
        // countries[5], and a value past the end of the array throws.
        flag.sprite = countries[(int)country];
        // Both arrows and the offset text are reset first, so an earlier nonzero offset does not
        // stay on screen when the new offset is 0.
        up.SetActive(false);
        down.SetActive(false);
        txtCountryOffset.gameObject.SetActive(false);
        txtCountryOffset.text = countryOffset.ToString();

        // For an offset of 3, the up arrow shows and the green text reads "3". For -2, the down
        // arrow shows and the red text reads "-2". For 0, nothing is shown.
        if (countryOffset > 0)
        {
            up.SetActive(true);
            txtCountryOffset.color = Color.green;
            txtCountryOffset.gameObject.SetActive(true);
        }
        else if (countryOffset < 0)
        {
            txtCountryOffset.color = Color.red;
            txtCountryOffset.gameObject.SetActive(true);
            down.SetActive(true);
        }

    }

    void addOnlineFriends(uint[] uids)
    {
        onlineFriends.Add(uids);
    }

    void addOnlineFeaturedPlayers(uint[] uids)
    {
        onlineFeaturedPlayers.Add(uids);
    }

    void onStoreDialogClose()
    {
        Singleton<GameCore>.Instance.MainMenuLoadProfileReq();
    }

    void onSignUpClose()
    {
    }

    void onSignUpSignUp(string email, string password)
    {
        // Credentials are saved before the server answers; onSignUpWithEmailFailed clears them
        // again if sign-up fails.
        Settings.Email = email;
        Settings.Password = password;
        Singleton<GameCore>.Instance.MainMenuSignUpWithEmailReq(email, password);
    }

    public void SetInboxNewMessagesCount(int n)
    {
        // Counts of zero or below hide the badge. A count of 42 shows "42", and 100 or more, for
        // example 150, shows "99+".
        if (n <= 0)
        {
            inbox.SetActive(false);
        }
        else if (n > 0 && n < 100)
        {
            inbox.SetActive(true);
            inboxText.text = n.ToString();
        }
        else
        {
            inbox.SetActive(true);
            inboxText.text = "99+";
        }
    }

    private void onGotNoticeSucceed(JsonData js)
    {
        // NoticeDialogView.Open ignores a null or empty string, so an empty notice opens no
        // dialog.
        dlgNotice.Open(js.data);

    }
    public void downloadProVersion()
    {
    }

    bool isTizenProVersion () {
        return true;
    }
}
