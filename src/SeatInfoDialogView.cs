/*
 * Shows one player's profile from a seat and forwards the player's choices to outside handlers.
 * Open stores the seat id and shows the dialog. It first calls onLoad, so a handler can fetch the
 * profile and pass it back through LoadProfile, which fills in the like count and avatar. Each
 * button hands the stored seat id to its public hook. Send-chips and gift then close the dialog,
 * while like, report, block and add-friend only log a warning when their hook is unset. While the
 * dialog is active it listens to GameCore's report, block and unblock success events, and those
 * handlers only log.
 */
using Solvirex.Dalrarix.Networking;
using static Solvirex.Dalrarix.Networking.Proto;
using UnityEngine;
using UnityEngine.UI;

public class SeatInfoDialogView : MonoBehaviour
{
    /// <summary>
    /// Hook signature shared by every public callback here; the argument is the seat id that Open
    /// stored.
    /// </summary>
    public delegate void OnSeatIdHook(int seatid);

    private Button btnClose;
    private Button btnSendChips;
    private Button btnAddFriend;
    private Button btnBuyGift;

    private Button btnLike;
    private Button btnAbuse;
    private Button btnBlock;

    private Text txtLike;

    private Text txtName;

    public OnSeatIdHook OnLike;
    public OnSeatIdHook OnAbuse;
    public OnSeatIdHook OnBlock;
    public OnSeatIdHook OnAddFriend;

    public OnSeatIdHook onLoad;
    public OnSeatIdHook onGiftStore;
    public OnSeatIdHook onSendChips;

    WebImage imgAvatar;

    /// <summary>
    /// Seat the dialog refers to; it is 0 before the first Open and again after Close.
    /// </summary>
    int seatid = 0;

    void Awake()
    {
        this.btnClose = this.transform.Find("Close Button").GetComponent<Button>();
        this.btnClose.onClick.AddListener(Close);

        this.btnSendChips = this.transform.Find("grid/SendChips Button").GetComponent<Button>();
        this.btnSendChips.onClick.AddListener(OnSendChipsClicked);

        this.btnBuyGift = this.transform.Find("grid/BuyGift Button").GetComponent<Button>();
        this.btnBuyGift.onClick.AddListener(OnBuyGiftClicked);

        this.btnAddFriend = this.transform.Find("grid/AddFriend Button").GetComponent<Button>();
        this.btnAddFriend.onClick.AddListener(OnAddFriendClicked);

        this.btnBlock = this.transform.Find("Block Button").GetComponent<Button>();
        this.btnBlock.onClick.AddListener(onButtonBlockClicked);

        this.btnAbuse = this.transform.Find("head/Abuse Button").GetComponent<Button>();
        this.btnAbuse.onClick.AddListener(onButtonAbuseClicked);

        this.btnLike = this.transform.Find("like/Like Button").GetComponent<Button>();
        this.btnLike.onClick.AddListener(onButtonLikeClicked);

        this.txtLike = this.transform.Find("like/Like Text").GetComponent<Text>();

        this.txtName = this.transform.Find("head/Name Text").GetComponent<Text>();

        // The avatar is a WebImage on the "head" object itself, not on a child of it.
        this.imgAvatar = this.transform.Find("head").GetComponent<WebImage>();

        // hard code
        btnBlock.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
        // Start runs once, before the first frame; Open shows the report button again on each
        // later opening.
        btnAbuse.gameObject.SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {

    }

    /// <summary>
    /// The hook receives the seat id before Close resets it to 0, so the order of these two steps
    /// matters.
    /// </summary>
    void OnSendChipsClicked()
    {
        if (null != onSendChips)
        {
            onSendChips(this.seatid);
        }
        this.Close();
    }

    void OnBuyGiftClicked()
    {
        if (null != onGiftStore)
        {
            onGiftStore(this.seatid);
        }
        this.Close();
    }

    void OnAddFriendClicked()
    {
        // With no handler set, the label keeps its text and nothing is sent.
        if (null == OnAddFriend)
        {
            Debug.LogWarning("TODO: OnAddFriendClicked");
            return;
        }
        
        // The label changes before the hook runs, and only Open puts back "+Add Friend".
        btnAddFriend.GetComponentInChildren<Text>().text = "Request sent";
        OnAddFriend(this.seatid);
    }

    void onButtonLikeClicked()
    {
        if (null == OnLike)
        {
            Debug.LogWarning("TODO: onButtonLikeClicked");
            return;
        }

        OnLike(this.seatid);
    }

    void onButtonAbuseClicked()
    {
        if (null == OnAbuse)
        {
            Debug.LogWarning("TODO: onButtonAbuseClicked");
            return;
        }

        OnAbuse(this.seatid);
        // The report button is hidden after one report, until the dialog is opened again.
        this.btnAbuse.gameObject.SetActive(false);

    }

    void onButtonBlockClicked()
    {
        if (null == OnBlock)
        {
            Debug.LogWarning("TODO: onButtonBlockClicked");
            return;
        }

        OnBlock(this.seatid);
    }

    public void Open(int sid, string name)
    {
        // onLoad runs before seatid is stored and before the object is activated, so a handler
        // that reads this dialog's state sees the previous seat, or 0 after Close.
        if(null != onLoad){
            onLoad(sid);
        }

        // Activating the object triggers OnEnable, which subscribes to the GameCore events.
        this.gameObject.SetActive(true);

        this.seatid = sid;
        this.txtName.text = name;
        this.btnAddFriend.GetComponentInChildren<Text>().text = "+Add Friend";
        this.btnAbuse.gameObject.SetActive(true);
    }

    public void LoadProfile(SeatInfoUserProfileInfo info)
    {
        // Like only writes the number as label text; OnLikeSucceed later parses that text back as
        // an int.
        this.Like = info.like;

        // Avatar URL is APIServer, then "/profiles/", the profile's uid, the size segment "m" and
        // Settings.Uid; SeatView asks for size "s".
        this.imgAvatar.Load(Singleton<GameCore>.Instance.APIServer + "/profiles/" + info.uid + "/avatar/m/" + Settings.Uid);
    }

    uint Like
    {
        set { this.txtLike.text = value.ToString(); }
    }
    public void Close()
    {
        this.seatid = 0;
        // Deactivation triggers OnDisable, so the GameCore handlers are detached whenever the
        // dialog closes.
        this.gameObject.SetActive(false);
    }

    public void OnLikeSucceed()
    {
        // int.Parse throws if the label is not an integer, so this relies on LoadProfile having
        // set the count first. Example: "41" becomes 42.
        int current = int.Parse(txtLike.text);
        ++current;

        this.txtLike.text = current.ToString();
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable ties the handlers to Open and Close, so
        // repeated openings never add duplicate subscriptions.
        Singleton<GameCore>.Instance.ProfileOnReportAbuseSucceed += onReportAbuseSucceed;
        Singleton<GameCore>.Instance.ProfileOnBlockSucceed += onBlockSucceed;
        Singleton<GameCore>.Instance.ProfileOnUnblockSucceed += onUnblockSucceed;
    }

    void OnDisable()
    {
        Singleton<GameCore>.Instance.ProfileOnReportAbuseSucceed -= onReportAbuseSucceed;
        Singleton<GameCore>.Instance.ProfileOnBlockSucceed -= onBlockSucceed;
        Singleton<GameCore>.Instance.ProfileOnUnblockSucceed -= onUnblockSucceed;
    }

    void onUnblockSucceed(uint uid)
    {
        Debug.LogWarningFormat("onUnblockSucceed {0}", uid);
    }
    void onBlockSucceed(uint uid)
    {
        Debug.LogWarningFormat("onBlockSucceed {0}", uid);
    }
    void onReportAbuseSucceed(uint uid)
    {
        Debug.LogWarningFormat("onReportAbuseSucceed {0}", uid);
    }
}
