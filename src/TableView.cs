/*
 * Drives a poker table screen: it turns server table events such as hand start, bets, board cards,
 * winners, chat and gifts into updates on seat views, the deck, the pot label and dialogs, and
 * turns the local player's button presses into GameCore room requests keyed by the table Id. Seats
 * are wired when Size is set, and HumanSeatId must be set after that, because it rotates each
 * seat's RemoteId so that the local player sits at seat1. SeatByRemoteId maps server seat ids to
 * views for most event handlers. mVisitorMode decides which buttons and requests are open to
 * someone without a seat. Chip, gift and screenshot motions run as coroutines that read
 * DOTween-driven values each frame.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Solvirex.Dalrarix.Networking;
using static Solvirex.Dalrarix.Networking.Proto;

using DG.Tweening;

#endregion

public class TableView : MonoBehaviour
{
    DeckView deck;
	ActionBarView actionBar;
    /// <summary>
    /// Filled only by the Size setter, in seat1..seat9 order; every loop over seats and both seat
    /// lookups read this list, so it is empty until Size is set to 9.
    /// </summary>
    List<SeatView> seats;
	SeatView seat1,seat2,seat3,seat4,seat5,seat6,seat7,seat8,seat9;
	/// <summary>
	/// Seat of the most recent WinWithSeat call, kept so the next winner call can first undo the
	/// card dimming and highlighting left by the previous one.
	/// </summary>
	SeatView winSeat;
    GameObject seats_9;
    BuyInDialogView dlgBuyIn;
    SeatInfoDialogView dlgSeatInfo;
    MenuView menuMain;
    Button btnMenu;
	public uint Id;
    int mSize;
    /// <summary>
    /// Server seat id of the local player; HumanSeatId also uses it to compute every seat's
    /// RemoteId.
    /// </summary>
    int mHumanSeatId;
    bool mVisitorMode = false;
    /// <summary>
    /// Seat whose turn timer is running, so SetActiveSeat can stop it when the turn moves on.
    /// </summary>
    SeatView currentSeat;
    Button btnChat,btnEmoji;
    TipPanelView pnlTip;
    ChatDialogView dlgChat;
    NoEnoughChipsDialogView dlgNoEnoughChips;
    GameObject chip,gift;
    public Sprite[] foods;
    public Sprite[] drinks;
    SendChipsDialogView dlgSendChips;
    GiftStoreDialogView dlgGiftStore;
    StoreDialogView dlgStore;
    MainPotView lblMainpot;
    HandHistoryView dlgHandHistory;
    Button btnScreenShot;
    Image screenShotImage;
    Text lblTax;
    /// <summary>
    /// Percentage shown by updateTax when a hand starts; a value of 0 hides the label.
    /// </summary>
    public int Tax = 0;
    FriendRequestDialogView dlgFriendRequest;
    EmojiDialogView dlgEmoji;
    FindingYourASeatDialog dlgFindingYourASeat;
    /// <summary>
    /// Templates cloned by makeChips and createChip: chips is the stack root, chipsGrid and
    /// chipGrid are nested column holders, chipObj is one chip, and chipImage is indexed by decimal
    /// digit position 0 to 8, so it needs at least nine sprites.
    /// </summary>
    [SerializeField]
    public GameObject chips;
    [SerializeField]
    public GameObject chipsGrid;
    [SerializeField]
    public GameObject chipGrid;
    [SerializeField]
    public GameObject chipObj;
    [SerializeField]
    public Sprite[] chipImage;
    
     /// <summary>
     /// Looks up every child view by its hierarchy path and wires its callbacks, so a renamed child
     /// leaves a null reference here. Callbacks are set with "=", which replaces any earlier
     /// handler. Dialogs start closed, and the menu, chat and emoji buttons start hidden until Init
     /// or VisitorMode shows them. Awake runs before OnEnable, so the views OnEnable subscribes to
     /// already exist.
     /// </summary>
     void Awake ()
    {
        seats = new List<SeatView>();
        deck = transform.FindChild("Deck").GetComponent<DeckView>();
        actionBar = transform.FindChild("Action Bar").GetComponent<ActionBarView>();
        actionBar.gameObject.SetActive(false);
        actionBar.OnCall = usrCall;
        actionBar.OnCheck = usrCheck;
        actionBar.OnFold = usrFold;
		actionBar.OnAllIn = usrAllIn;
		actionBar.OnBet = usrBet;
        menuMain = transform.FindChild("Menu").GetComponent<MenuView>();
        btnMenu = transform.FindChild("Menu Button").GetComponent<Button>();
        btnMenu.onClick.AddListener(openMenu);
        btnMenu.gameObject.SetActive(false);
        dlgBuyIn = transform.Find("BuyIn Dialog").GetComponent<BuyInDialogView>();
        dlgBuyIn.Close();
        dlgBuyIn.OnBuyIn = UserWantBuyIn;
        dlgBuyIn.OnCancel = showSeatsSitButtons;
        dlgNoEnoughChips = transform.Find("NoEnoughChips Dialog").GetComponent<NoEnoughChipsDialogView>();
        dlgNoEnoughChips.OnBuyHook = openStoreDialog;
        dlgNoEnoughChips.Close();
        dlgChat = transform.Find("Chat Dialog").GetComponent<ChatDialogView>();
        dlgChat._onSendHook = usrTextChat;
        dlgSeatInfo = transform.Find("SeatInfo Dialog").GetComponent<SeatInfoDialogView>();
        dlgSeatInfo.onSendChips = openSendChipsDialog;
        dlgSeatInfo.onGiftStore = openGiftStoreDialog;
        dlgSeatInfo.OnLike = usrLikeSeat;
        dlgSeatInfo.onLoad = loadProfile;
        dlgSeatInfo.OnAddFriend = usrAddFriend;
        dlgSeatInfo.OnBlock = usrWantBlock;
        dlgSeatInfo.OnAbuse = usrWantReportAbuse;
        dlgSeatInfo.Close();
        pnlTip = transform.Find("Tip Panel").GetComponent<TipPanelView>();
        pnlTip.Close();
        btnChat = transform.Find("Chat Button").GetComponent<Button>();
        btnChat.onClick.AddListener(onButtonChatClicked);
        btnChat.gameObject.SetActive(false);
        seats_9 = transform.Find("Seats_9").gameObject;
        chip = transform.FindChild("Chips Image").gameObject;
        gift = transform.FindChild("Gift Image").gameObject;
        dlgSendChips = transform.Find("SendChips Dialog").GetComponent<SendChipsDialogView>();
        dlgSendChips.OnSendChips = usrWantSendChips;
        dlgGiftStore = transform.Find("GiftStore Dialog").GetComponent<GiftStoreDialogView>();
        dlgGiftStore.onLoad = loadGiftList;
        dlgGiftStore.onBuyGiftForSeat = usrBuyGiftForSeat;
        dlgGiftStore.onBuyGiftForTable = usrBuyGiftForTable;
        dlgGiftStore.Close();
        dlgStore = transform.Find("Store Dialog").GetComponent<StoreDialogView>();
        lblMainpot = transform.Find("MainPot").GetComponent<MainPotView>();
        dlgHandHistory = transform.Find("HandHistory Dialog").GetComponent<HandHistoryView>();
        btnScreenShot = transform.Find("ScreenShot Button").GetComponent<Button>();
        btnScreenShot.onClick.AddListener(screenShot);
        // The screenshot button is hidden when running on iPhone.
        if(Application.platform == RuntimePlatform.IPhonePlayer){
            btnScreenShot.gameObject.SetActive(false);
        }
        dlgFriendRequest = transform.Find("FriendRequest Dialog").GetComponent<FriendRequestDialogView>();
        dlgFriendRequest.Close();
        screenShotImage = transform.Find("screenShot Image").GetComponent<Image>();
        lblTax = transform.Find("table/Tax Label").GetComponent<Text>();
        dlgEmoji = transform.Find("Emoji Dialog").GetComponent<EmojiDialogView>();
        dlgEmoji.Close();
        btnEmoji = transform.Find("Emoji Button").GetComponent<Button>();
        btnEmoji.onClick.AddListener(onButtonEmojiClicked);
        btnEmoji.gameObject.SetActive(false);
        dlgFindingYourASeat = transform.Find("FindingYouASeat Dialog").GetComponent<FindingYourASeatDialog>();
        dlgFindingYourASeat.Close();
        // Starts seated-style, although the chat and emoji buttons stay hidden until the
        // VisitorMode setter runs.
        mVisitorMode = false;
	}

    // Use this for initialization
    void Start () {
		lblMainpot.Value = 0;
        // Online, the seat-finding dialog stays open until the sync answer reaches SyncDone;
        // offline it is never shown.
        if (!GameCore.Instance.OfflineMode)
        {
            dlgFindingYourASeat.Open();
        }
        // Asks for the full table state; the answers arrive later through the public methods
        // below.
        GameCore.Instance.RoomSyncTable(Id);
	}
    
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// Subscriptions here are removed one for one in OnDisable, so a disabled table gets no menu,
    /// dialog or profile events, and enabling it again does not add a second handler.
    /// </summary>
    void OnEnable()
    {
        dlgNoEnoughChips.OnCloseHandler += onNoEnoughChipsDialogClosed;
        menuMain.OnLeave += menuOnLeave;
        menuMain.OnStandUp += menuOnStandUp;
        menuMain.OnSettings += menuOnSettings;
        menuMain.OnHandHistory += menuOnHandHistory;
        dlgEmoji.OnShowEmoji += onShowEmoji;
        GameCore.Instance.ProfileOnGetProfileSucceed += gotProfileSucceed;
    }
    void OnDisable()
    {
        dlgNoEnoughChips.OnCloseHandler -= onNoEnoughChipsDialogClosed;
        menuMain.OnLeave -= menuOnLeave;
        menuMain.OnStandUp -= menuOnStandUp;
        menuMain.OnSettings -= menuOnSettings;
        menuMain.OnHandHistory -= menuOnHandHistory;
        dlgEmoji.OnShowEmoji -= onShowEmoji;
        GameCore.Instance.ProfileOnGetProfileSucceed -= gotProfileSucceed;
    }
    /// <summary>
    /// Attaches country and headdress from a profile answer to the seat of that uid; the answer is
    /// ignored when that player is no longer at the table.
    /// </summary>
    void gotProfileSucceed(Profile info)
    {
        var seatView = SeatByUid(info.Uid);
        if(null!=seatView){
            var extraInfo = new SeatInfoUserProfileInfo();
            extraInfo.country = info.Country;
            extraInfo.TournamentHeadDress = info.TournamentHeadDress;
            seatView.SetExtraInfo(extraInfo);
        }
    }
    /// <summary>
    /// Builds a chip stack under parentObj from the amount's decimal digits, highest first, with
    /// one column per nonzero digit and one chip per unit of that digit. Example: 2305 gives two
    /// chips of sprite 3, three of sprite 2, and five of sprite 0, with the tens column skipped.
    /// The stack then flies toward targetObj, or stays for destroyTime seconds when there is no
    /// target, and is destroyed either way.
    /// </summary>
    IEnumerator makeChips(int chipNum , GameObject parentObj,GameObject targetObj = null,float destroyTime = 3)
    {
        GameObject newChips = Instantiate(chips);
        newChips.transform.SetParent(parentObj.transform);
        newChips.transform.localScale = Vector3.one;
        newChips.transform.localPosition = Vector3.zero;

        int totalChip = chipNum;
        // Divisor for the current digit; dividing by 10 on each of the nine passes moves it from
        // hundred-millions down to ones, with i being that digit's power of ten.
        int chipType = 100000000;
        Debug.Log("all:" + chipNum);
        for(int i = 8 ; i > -1;i--)
        {
            int needChipNum = totalChip / chipType;
            // Any amount of one billion or more lands whole in the first column, because only the
            // remainder moves on to the smaller digits.
            totalChip %= chipType;
            Debug.Log("chip type:" + chipType + "     " + needChipNum);
            chipType /= 10;
            if (needChipNum > 0)
            {
                float currentTime = Time.time;
                StartCoroutine(createChip(newChips.transform.GetChild(0).gameObject,i, needChipNum));
                // Waits 0.05 s per chip, matching createChip's per-chip delay, so one column
                // finishes before the next starts.
                while (Time.time < currentTime + 0.05f * needChipNum)
                {
                    yield return 0;
                }
            }
        }
        if (targetObj != null)
        {
            var parentObjRect = parentObj.GetComponent<RectTransform>();
            var targetObjRect = targetObj.GetComponent<RectTransform>();
            float posX = newChips.GetComponent<RectTransform>().anchoredPosition.x;
            float posY = newChips.GetComponent<RectTransform>().anchoredPosition.y;
            float aniTime = 1.5f;
            // Lands 100 units left of and 20 above the target's local position.
            var targetPos = new Vector2(targetObjRect.localPosition.x - 100,targetObjRect.localPosition.y + 20);
            // The tweens only change posX and posY; the loop below copies them onto the stack each
            // frame until it is within 0.1 of the target.
            DOTween.To(() => posX, x => posX = x, targetPos.x, aniTime);
            DOTween.To(() => posY, x => posY = x, targetPos.y, aniTime);
            var newPos = new Vector2(posX, posY);
            while (Vector2.Distance(targetPos, newPos) > 0.1)
            {
                newPos = new Vector2(posX, posY);
                newChips.GetComponent<RectTransform>().anchoredPosition = newPos;
                yield return 0;
            }
            Destroy(newChips);
        }
        else
        {
            float currentTime = Time.time;
            while (Time.time < currentTime + destroyTime)
            {
                yield return 0;
            }
                Destroy(newChips);
        }
    }
    /// <summary>
    /// Adds one column under parentObj (the stack's first child) and places chipNum chips of sprite
    /// chipType into it, one every 0.05 s, so the stack appears to grow chip by chip.
    /// </summary>
    IEnumerator createChip(GameObject parentObj,int chipType,int chipNum)
    {
        GameObject newChipsGrid = Instantiate(chipsGrid);
        newChipsGrid.transform.SetParent(parentObj.transform);
        newChipsGrid.transform.localScale = Vector3.one;
        newChipsGrid.transform.localPosition = Vector3.zero;
        newChipsGrid.SetActive(true);

        GameObject newChipGrid = Instantiate(chipGrid);
        newChipGrid.transform.SetParent(newChipsGrid.transform);
        newChipGrid.transform.localScale = Vector3.one;
        newChipGrid.transform.localPosition = Vector3.zero;
        newChipGrid.SetActive(true);
        for (int i = 0; i < chipNum; i++)
        {
            float currentTime = Time.time;
            GameObject newChip = Instantiate(chipObj);
            newChip.transform.SetParent(newChipGrid.transform);
            newChip.transform.localScale = Vector3.one;
            newChip.transform.localPosition = Vector3.zero;
            newChip.transform.GetChild(0).GetComponent<Image>().sprite = chipImage[chipType];
            newChip.SetActive(true);
            while (Time.time < currentTime + 0.05f)
            {
                yield return 0;
            }
        }
        yield return 0;
    }
    
    /// <summary>
    /// Shows the menu button; it stays hidden from Awake until this is called.
    /// </summary>
    public void Init()
    {
        btnMenu.gameObject.SetActive(true);
    }
    /// <summary>
    /// Closes the dialog opened in Start once the table sync has finished.
    /// </summary>
    public void SyncDone()
    {
        dlgFindingYourASeat.Close();
    }
    #region Emoji
    void onShowEmoji(uint emoji_id)
    {
        // Sends the chosen emoji for the local player's seat; the table shows it when
        // ShowEmojiWithSeat is called, not here.
        GameCore.Instance.RoomShowEmojiReq(Id,HumanSeatId,emoji_id);
    }
    #endregion Emoji
    #region NoEnoughChipsDialog
    void onNoEnoughChipsDialogClosed()
    {
        // Closing the no-chips dialog gives the sit buttons back, which ShowBuyInDialog hid.
        showSeatsSitButtons();
    }
    #endregion NoEnoughChipsDialog
    #region ChatButton
    void onButtonChatClicked()
    {
        dlgChat.Open();
    }
    #endregion ChatButton
    #region EmojiButton
    void onButtonEmojiClicked()
    {
        // The emoji button toggles the picker rather than only opening it.
        dlgEmoji.Visible = !dlgEmoji.Visible;
    }
    #endregion EmojiButton
    #region StoreButton
    void openStoreDialog()
    {
        dlgStore.Open();
    }
    #endregion StoreButton
    
    public void ShowEmojiWithSeat(int sid,uint emoji)
    {
        // sid must be a seated server id, because the lookup result is used without a null check.
        SeatByRemoteId(sid).ShowEmoji(emoji);
    }
    #region ScreenShotButton
    /// <summary>
    /// Captures the full screen (the multipliers 0 and 1.0 give a rect from the origin to full
    /// width and height), wraps it in a new sprite and shows it on a clone of the hidden template,
    /// which screenShotAni then shrinks away.
    /// </summary>
    void screenShot()
    {
        Texture2D snap = CatchScreen.CaptureScreenshot(new Rect(Screen.width * 0,Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f));
        Sprite tempsprite = Sprite.Create(snap, new Rect(0, 0, snap.width, snap.height), new Vector2(0f, 0f));
        GameObject newSpriteObj = Instantiate(screenShotImage.gameObject);
        newSpriteObj.transform.SetParent(screenShotImage.transform.parent);
        newSpriteObj.GetComponent<RectTransform>().localScale = Vector3.one;
        newSpriteObj.GetComponent<RectTransform>().localPosition = Vector3.zero;
        newSpriteObj.GetComponent<Image>().sprite = tempsprite;
        newSpriteObj.SetActive(true);
        StartCoroutine(screenShotAni(newSpriteObj));
    }
    /// <summary>
    /// Shrinks the copy to 0.6 over 0.3 s, holds for 0.1 s, then shrinks it to 0.05 while moving it
    /// onto the screenshot button over 0.5 s. The tweens only change local variables, which each
    /// loop copies onto the object every frame. Afterwards the object, its texture and its sprite
    /// are destroyed, since both the texture and the sprite were created at run time in screenShot.
    /// </summary>
    IEnumerator screenShotAni(GameObject obj)
    {
        float scale = 1f;
        float posX = obj.transform.localPosition.x;
        float posY = obj.transform.localPosition.y;
        var targetPos = (Vector2)btnScreenShot.transform.localPosition;
        DOTween.To(() => scale, x => scale = x, 0.6f, 0.3f);
        float currentTime = Time.time;
        while (Time.time < currentTime + 0.3f)
        {
            obj.transform.localScale = new Vector3(scale, scale, scale);
            yield return 0;
        }
        currentTime = Time.time;
        while (Time.time < currentTime + 0.1f)
        {
            yield return 0;
        }
        DOTween.To(() => scale, x => scale = x, 0.05f, 0.5f);
        DOTween.To(() => posX, x => posX = x, targetPos.x, 0.5f);
        DOTween.To(() => posY, x => posY = x, targetPos.y, 0.5f);
        currentTime = Time.time;
        while (Time.time < currentTime + 0.5f)
        {
            obj.transform.localScale = new Vector3(scale, scale, scale);
            obj.transform.localPosition = new Vector3(posX, posY, 0);
            yield return 0;
        }
        Sprite snap = obj.GetComponent<Image>().sprite;
        Destroy(obj);
        Destroy(snap.texture);
        Destroy(snap);
    }
    #endregion ScreenShotButton
    
    /// <summary>
    /// Opens the send-chips dialog only for a seated player picking another seat within 1..mSize.
    /// </summary>
    void openSendChipsDialog(int sid)
    {
        if(!mVisitorMode && sid != HumanSeatId && sid > 0 && sid <= mSize){
            dlgSendChips.Open(sid,500000);
        }
    }
    /// <summary>
    /// Unlike sending chips, this accepts the player's own seat; only visitors and out-of-range ids
    /// are rejected.
    /// </summary>
    void openGiftStoreDialog(int sid)
    {
        if(!mVisitorMode && sid > 0 && sid <= mSize){
            dlgGiftStore.Open(sid);
        }
    }
    #region Cards
    /// <summary>
    /// Flop, turn and river each first clear the seats' round state, then show the new board cards,
    /// a tip and the updated main pot.
    /// </summary>
    public void FlopWithCards(int id1, int id2, int id3,ulong mainpot)
    {
        resetForNewRound();
        deck.FlopWithCards(id1, id2, id3);
        pnlTip.Show("Flop", 3);
        lblMainpot.Value = mainpot;
    }
    public void TurnWithCard(int id,ulong mainpot)
    {
        resetForNewRound();
        deck.TurnWithCard(id);
        pnlTip.Show("Turn", 3);
        lblMainpot.Value = mainpot;
    }
    public void RiverWithCard(int id,ulong mainpot)
    {
        resetForNewRound();
        deck.RiverWithCard(id);
        pnlTip.Show("River", 3);
        lblMainpot.Value = mainpot;
    }
    public void PreflopWithoutCards(int sid)
    {
        SeatByRemoteId(sid).PreflopWithoutCards();
    }
    /// <summary>
    /// seat1 always shows the local player's cards, because HumanSeatId rotates RemoteIds so that
    /// seat1 maps to the human's server seat.
    /// </summary>
    public void PreflopWithCards(int id1, int id2)
    {
		seat1.PreflopWithCards(id1, id2);
    }
    /// <summary>
    /// Returns null when no seat has that id, including before Size is set; most callers use the
    /// result directly, so the id must belong to a seat.
    /// </summary>
    public SeatView SeatByRemoteId(int id)
    {
        foreach (var seat in seats)
        {
            if (seat.RemoteId == id)
            {
                return seat;
            }
        }
        return null;
    }
    /// <summary>
    /// Empty seats are skipped only if their Uid differs from the one asked for; profile lookups
    /// pass real uids.
    /// </summary>
    SeatView SeatByUid(uint uid)
    {
        foreach (var seat in seats)
        {
            if (seat.Uid == uid)
            {
                return seat;
            }
        }
        return null;
    }
    void highlightCards(int[] ids)
    {
        foreach (var id in ids)
        {
            deck.NormalById(id);
        }
    }
    #endregion Cards
    /// <summary>
    /// Marks the dealer and both blinds, shows the blind bets and balances, hides the action bar,
    /// and clears the board for the new hand.
    /// </summary>
    public void HandStart(int dealerSeatId, UInt32 blind, int sbSeatId,ulong sbSeatBet,ulong sbSeatBalance, int bbSeatId,ulong bbSeatBet,ulong bbSeatBalance,ulong mainpot)
    {
        SeatByRemoteId(dealerSeatId).DealerIconShow();
        SeatByRemoteId(sbSeatId).SmallBlindIconShow();
        SeatByRemoteId(sbSeatId).DidBet(sbSeatBet,sbSeatBalance);
        SeatByRemoteId(sbSeatId).ShowAction("S Blind", SeatView.timeout_for_label_action);
        SeatByRemoteId(bbSeatId).BigBlindIconShow();
        SeatByRemoteId(bbSeatId).DidBet(bbSeatBet,bbSeatBalance);
        SeatByRemoteId(bbSeatId).ShowAction("B Blind", SeatView.timeout_for_label_action);
        actionBar.Close();
        lblMainpot.Value = mainpot;
        updateTax(Tax);
        deck.Clear();
    }
    /// <summary>
    /// The label is shown only when the tax is above 0.
    /// </summary>
    void updateTax(int tax){
        lblTax.text = string.Format("Service Charge applied to the Winner: {0} %", tax);
        lblTax.gameObject.SetActive(tax>0);
    }
    /// <summary>
    /// Seats 6..9 exist only on a nine-seat table, so they are cleared only when Size is 9.
    /// </summary>
    public void HandClean(){
        deck.Clear();
        lblMainpot.Value = 0;
        pnlTip.Close();
        seat1.ClearForNewHand();
        seat2.ClearForNewHand();
        seat3.ClearForNewHand();
        seat4.ClearForNewHand();
        seat5.ClearForNewHand();
        if(Size == 9){
            seat6.ClearForNewHand();
            seat7.ClearForNewHand();
            seat8.ClearForNewHand();
            seat9.ClearForNewHand();
        }
    }
    void resetForNewRound()
    {
       foreach(var seat in seats)
        {
            seat.ResetForNewRound();
        }
    }
	/// <summary>
	/// Can be called several times in one hand; each call first restores the deck and the previous
	/// winner's cards, then marks the new winner. When handtype is above 0, the hand name is shown,
	/// every card is dimmed, and only the cards in cards are brought back to normal on both the
	/// deck and the winner's seat. Chips then fly from the main pot to the winner.
	/// </summary>
	public void WinWithSeat(int seatid,int handtype,ulong win_chips,ulong total_chips,int[] cards)
    {
		if (null != winSeat) {
			deck.NormalAll ();
			winSeat.NormalAllCards();
		}
        actionBar.CloseMainButtons();
        // The win sound plays only for the local player's own seat, and never in visitor mode.
        if (!mVisitorMode && seatid == mHumanSeatId)
        {
            RoomView.instance.sndPlayer.PlayWin();
        }
		winSeat = SeatByRemoteId(seatid);
        winSeat.Win(win_chips, total_chips);
		if (handtype > 0) {
			pnlTip.Show (Proto.HandNameString(handtype), 3);
			deck.HarfDarkAll ();
			winSeat.DarkAllCards ();
			foreach (byte id in cards) {
				deck.NormalById (id);
				winSeat.NormalCardById (id);
			}
		}
        // The chip count is cast to int for makeChips.
        StartCoroutine(makeChips((int)win_chips, lblMainpot.gameObject, winSeat.gameObject, 3));
	}
    public void CheckWithSeat(int seatid)
    {
        RoomView.instance.sndPlayer.PlayCheck();
        SeatByRemoteId(seatid).DidCheck();
    }
    public void CallWithSeat(int seatid,ulong bet,ulong balance)
    {
        RoomView.instance.sndPlayer.PlayCall();
        SeatByRemoteId(seatid).DidCall(bet, balance);
    }
    public void BetWithSeat(int seatid, ulong bet,ulong balance)
    {
        RoomView.instance.sndPlayer.PlayBet();
        SeatByRemoteId(seatid).DidBet(bet, balance);
    }
    public void RaiseWithSeat(int seatid, ulong bet,ulong balance)
    { 
        RoomView.instance.sndPlayer.PlayRaise();
        SeatByRemoteId(seatid).DidRaise(bet,balance);
    }
    public void AllInWithSeat(int seatid, ulong bet)
    {
        RoomView.instance.sndPlayer.PlayAllIn();
        SeatByRemoteId(seatid).DidAllIn(bet);
    }
    public void WaitForOthers()
    {
        pnlTip.Close();
        actionBar.ShowTip("Wait For Other Players ...");
    }
    public void WaitForNextHand()
    {
        actionBar.ShowTip("Wait For Next Hand ...");
    }
    public void FoldWithSeat(int seatid)
    {
        SeatByRemoteId(seatid).DidFold();
    }
    /// <summary>
    /// Being offered actions means the player holds a seat, so visitor mode is switched off first.
    /// When calling is allowed, the tip shows the call amount if the balance covers more than min,
    /// and otherwise shows an all-in. Example: min 200 with balance 150 shows ALL-IN to CALL.
    /// </summary>
    public void ShowActionButtons(bool fold, bool check, bool bet, bool call, bool raise,ulong min,ulong max,ulong balance)
    {
        VisitorMode = false;

        if (call)
        {
            if (balance > min)
            {
                pnlTip.Show(String.Format("{0} to CALL", Utils.GetFormattedNumber(min)),0);
            }
            else
            {
                pnlTip.Show("ALL-IN to CALL",0);
            }
        }
        actionBar.ShowWithMainButtons(fold, check, bet, call, raise, min, max, balance);
    }
    public void ShowHandWithSeat(int seatid, int card1, int card2)
    {
        SeatByRemoteId(seatid).ShowHandWithCards(card1, card2);
    }
    void openMenu()
    {
        menuMain.gameObject.SetActive(true);
        menuMain.Open();
    }
    public void ShowCommunityCardWithIdAndCardId(int id, int card_id)
    {
        deck.ShowCardWithIdAndCardId(id, card_id);
    }
    /// <summary>
    /// Stops the previous seat's timer and, if that was the local player, removes the call tip and
    /// the action buttons. A seatId of 0 only does that cleanup, leaving no active seat. Otherwise
    /// the new seat's timer starts, and a sound plays when it is the local player's turn.
    /// </summary>
    public void SetActiveSeat(int seatId)
    {
        if (null != currentSeat)
        {
            currentSeat.TimerStop();

            if (currentSeat.RemoteId == HumanSeatId)
            {
                pnlTip.Close();
                actionBar.CloseMainButtons();
            }
        }
        if(seatId == 0){
            return;
        }
        currentSeat = SeatByRemoteId(seatId);
        currentSeat.TimerStart(15);
        if (!mVisitorMode && seatId == mHumanSeatId)
        {
            RoomView.instance.sndPlayer.PlayBing();
        }
    }
    /// <summary>
    /// Clears every seat and asks for the whole table again, so the layout is rebuilt from the
    /// server's state.
    /// </summary>
    public void SitDownWithSeat(int seatid)
    {
        reset();
        GameCore.Instance.RoomSyncTable(Id);
    }
    #region Gifts
    public void GotGiftFoodList(GiftItem[]data)
    {
        dlgGiftStore.LoadFoodList(data);
    }
    public void GotGiftDrinkList(GiftItem[]data)
    {
        dlgGiftStore.LoadDrinkList(data);
    }
    public void GotGiftEmojiList(GiftItem[] data)
    {
        dlgGiftStore.LoadEmojiList(data);
    }
    public void GotProfileLike(UInt32 uid)
    {
        dlgSeatInfo.OnLikeSucceed();
    }
    /// <summary>
    /// Fills the info dialog only when it is open, and also stores the data on the matching seat if
    /// that player is still seated.
    /// </summary>
    public void GotProfileByUid(SeatInfoUserProfileInfo info)
    {
        if(dlgSeatInfo != null && dlgSeatInfo.gameObject.activeSelf){
            dlgSeatInfo.LoadProfile(info);
        }
        var seatView = SeatByUid(info.uid);
        if(null!=seatView){
            seatView.SetExtraInfo(info);
        }
    }
    /// <summary>
    /// Sets the sender's balance from the server, then starts one gift flight per receiving seat.
    /// </summary>
    public void GotGiftSend(int from_sid, int[] to_seats, int giftType, int giftId, ulong balance)
    {
        SeatByRemoteId(from_sid).Chips = balance;
        foreach (var to_sid in to_seats)
        {
            SendGiftFromAtoB(from_sid, to_sid, giftType, giftId);
        }
    }
    #endregion
    /// <summary>
    /// Empties every seat view; used before a full resync.
    /// </summary>
    void reset()
    {
        foreach (var seat in seats)
        {
            seat.Leave();
        }
    }
    #region BuyinDialog
    /// <summary>
    /// Hides the sit buttons while buying in; cancelling the dialog shows them again.
    /// </summary>
    public void ShowBuyInDialog(ulong min,ulong max, ulong balance)
    {
        hideSeatsSitButtons();
        dlgBuyIn.Open(min,max, balance);
    }
    #endregion BuyinDialog
    public void NoEnoughChips()
    {
        dlgNoEnoughChips.Open();
    }
    public void LeaveWithSeat(int seatid)
    {
        SeatByRemoteId(seatid).Leave();
    }
    void UserWantBuyIn(ulong chips)
    {
        GameCore.Instance.RoomBuyIn(Id,chips);
    }
    // Properties
    public int Size
    {
        get
        {
            return mSize;
        }
        set
        {
            mSize = value;
            seats_9.gameObject.SetActive(false);
            seats.Clear();
            switch (mSize)
            {
                case 9:
                    seats_9.gameObject.SetActive(true);
                    seat1 = transform.Find("Seats_9/Seat1").GetComponent<SeatView>();
                    seat2 = transform.Find("Seats_9/Seat2").GetComponent<SeatView>();
                    seat3 = transform.Find("Seats_9/Seat3").GetComponent<SeatView>();
                    seat4 = transform.Find("Seats_9/Seat4").GetComponent<SeatView>();
                    seat5 = transform.Find("Seats_9/Seat5").GetComponent<SeatView>();
                    seat6 = transform.Find("Seats_9/Seat6").GetComponent<SeatView>();
                    seat7 = transform.Find("Seats_9/Seat7").GetComponent<SeatView>();
                    seat8 = transform.Find("Seats_9/Seat8").GetComponent<SeatView>();
                    seat9 = transform.Find("Seats_9/Seat9").GetComponent<SeatView>();
                    seats.Add(seat1);
                    seats.Add(seat2);
                    seats.Add(seat3);
                    seats.Add(seat4);
                    seats.Add(seat5);
                    seats.Add(seat6);
                    seats.Add(seat7);
                    seats.Add(seat8);
                    seats.Add(seat9);
                    break;
            }
            foreach (var seat in seats)
            {
                seat.Leave();
                seat.OnSitDown = wantSitDownWithSeat;
                seat.OnSeatInfo = seatInfoWithSeat;
                seat.OnBuyGift = openGiftStoreDialog;
				seat.OnMoveBetToPot -= moveSeatBetToPot;
				seat.OnMoveBetToPot += moveSeatBetToPot;
            }
        }
    }
    
    /// <summary>
    /// Must be set after Size, since it writes RemoteIds into the seat fields. With offset =
    /// HumanSeatId - 1, local seat n gets server id n + offset, wrapped at Size, so seat1 is always
    /// the local player. Example: Size 9 and HumanSeatId 4 give seat1 = 4, seat6 = 9 and seat7 = 1.
    /// </summary>
    public int HumanSeatId
    {
        get { return mHumanSeatId; }
        set
        {
            mHumanSeatId = value;
            var offset = mHumanSeatId -1;
            seat1.RemoteId = getRealIdWithSeatPositionAndOffset(1,offset);
            seat2.RemoteId = getRealIdWithSeatPositionAndOffset(2,offset);
            seat3.RemoteId = getRealIdWithSeatPositionAndOffset(3,offset);
            seat4.RemoteId = getRealIdWithSeatPositionAndOffset(4,offset);
            seat5.RemoteId = getRealIdWithSeatPositionAndOffset(5,offset);
            if (Size == 9)
            {
                seat6.RemoteId = getRealIdWithSeatPositionAndOffset(6,offset);
                seat7.RemoteId = getRealIdWithSeatPositionAndOffset(7,offset);
                seat8.RemoteId = getRealIdWithSeatPositionAndOffset(8,offset);
                seat9.RemoteId = getRealIdWithSeatPositionAndOffset(9,offset);
            }
        }
    }
    /// <summary>
    /// A single subtraction is enough: for HumanSeatId in 1..Size the offset is at most Size - 1,
    /// so position + offset never reaches 2 * Size.
    /// </summary>
    int getRealIdWithSeatPositionAndOffset(int position, int offset)
    {
        var id = position + offset;
        if (id > Size)
        {
            id -= Size;
        }
        return id;
    }
    void wantSitDownWithSeat(int seatId)
    {
        GameCore.Instance.RoomSitDown(Id,seatId);
    }
	/// <summary>
	/// Flies the seat's bet from that seat to the main pot label when the seat reports its bet
	/// moving to the pot.
	/// </summary>
	void moveSeatBetToPot(int seatId,ulong bet){
        Debug.LogWarningFormat("moveSeatBetToPot seatid {0}, chips {1}",seatId,bet);
        StartCoroutine(makeChips((int)bet, SeatByRemoteId(seatId).gameObject, lblMainpot.gameObject,3));
	}
    /// <summary>
    /// Tapping your own seat while seated, or tapping an empty seat (Uid 0), opens nothing.
    /// </summary>
    void seatInfoWithSeat(int seatId)
    {
        if (seatId == mHumanSeatId && !mVisitorMode)
        {
            return;
        }
        UInt32 uid = SeatByRemoteId(seatId).Uid;
        if (uid == 0)
        {
            return;
        }
        dlgSeatInfo.Open(seatId, SeatByRemoteId(seatId).NickName);
    }
    /// <summary>
    /// After filling the seat, this requests the player's profile; gotProfileSucceed adds the extra
    /// details if that answer comes through the subscribed event.
    /// </summary>
    public void SetInfoWithSeat(int sid, uint uid, string name, ulong chips,ulong bet,int action)
    {
        SeatByRemoteId(sid).SetInfo(uid, name, chips, bet, action);
        GameCore.Instance.ProfileGetReq(uid);
    }
    void showSeatsSitButtons()
    {
        foreach (var seat in seats)
        {
            seat.ShowSitButton();
        }
    }
    void hideSeatsSitButtons()
    {
        foreach (var seat in seats)
        {
            seat.HideSitButton();
        }
    }
    void menuOnLeave()
    {
        RoomView.instance.OpenQuitDialog();
    }
    /// <summary>
    /// Standing up is sent only when seated; the chat, emoji and action buttons are hidden at once,
    /// but mVisitorMode is left unchanged here.
    /// </summary>
    void menuOnStandUp()
    {
        if (!mVisitorMode)
        {
            GameCore.Instance.RoomStandUp(Id);
            btnChat.gameObject.SetActive(false);
            btnEmoji.gameObject.SetActive(false);
            actionBar.CloseMainButtons();
        }
    }
    void menuOnSettings()
    {
        RoomView.instance.OpenSettingsDialog();
    }
    void menuOnHandHistory()
    {
        dlgHandHistory.Open();
    }
    /// <summary>
    /// Each action button closes the call tip before sending its request; the seat's display
    /// changes only when the server's answer reaches the matching WithSeat method.
    /// </summary>
    void usrCall()
    {
        pnlTip.Close();
        GameCore.Instance.RoomCall(Id);
    }
    void usrFold()
    {
        pnlTip.Close();
        GameCore.Instance.RoomFold(Id);
    }
    void usrCheck()
    {
        pnlTip.Close();
        GameCore.Instance.RoomCheck(Id);
    }
    void usrAllIn()
    {
        pnlTip.Close();
        GameCore.Instance.RoomAllIn(Id);
    }
    void usrBet(ulong chips)
    {
        pnlTip.Close();
        GameCore.Instance.RoomBet(Id, chips);
    }
    void usrLikeSeat(int sid)
    {
        GameCore.Instance.RoomProfileLike(Id,SeatByRemoteId(sid).Uid);
    }
    /// <summary>
    /// Friend requests and abuse reports are refused in visitor mode, while likes and blocks are
    /// sent either way.
    /// </summary>
    void usrAddFriend(int sid)
    {
        if(VisitorMode){
            return;
        }
        GameCore.Instance.ProfileFriendAddReq(SeatByRemoteId(sid).Uid);
    }
    void usrWantBlock(int sid)
    {
        GameCore.Instance.ProfileBlockReq(SeatByRemoteId(sid).Uid);
    }
    void usrWantReportAbuse(int sid)
    {
        if(VisitorMode){
            return;
        }
        GameCore.Instance.ProfileReportAbuseReq(SeatByRemoteId(sid).Uid);
    }
    /// <summary>
    /// Sends two requests for the same uid, one scoped to this table and one general profile
    /// request.
    /// </summary>
    void loadProfile(int sid)
    {
        GameCore.Instance.RoomSeatInfoProfileGet(Id, SeatByRemoteId(sid).Uid);
        GameCore.Instance.ProfileGetReq(SeatByRemoteId(sid).Uid);
    }
    void usrWantSendChips(int seatid, uint chips)
    {
        GameCore.Instance.RoomSendChips(Id, seatid, chips);
    }
    void usrBuyGiftForSeat(int seatid, int giftType, int giftId)
    {
        GameCore.Instance.RoomBuyGiftForSeat(Id, seatid, giftType, giftId);
    }
    /// <summary>
    /// Sends seat id 0 rather than seatid, which is what distinguishes it from usrBuyGiftForSeat.
    /// </summary>
    void usrBuyGiftForTable(int seatid, int giftType, int giftId)
    {
        GameCore.Instance.RoomBuyGiftForSeat(Id, 0, giftType, giftId);
    }
    /// <summary>
    /// Offline, builds local food (ids 1..15) and drink (ids 16..30) lists with prices rising in
    /// groups, and hands them straight to the store; no emoji list is built. Online, it requests
    /// all three lists, and the answers come back through the GotGift*List methods.
    /// </summary>
    void loadGiftList()
    {
        if (GameCore.Instance.OfflineMode)
        {
            var foodArray = new GiftItem[15];
            for (int i = 0; i < 15; i++)
            {
                foodArray[i] = new GiftItem();
            }
            foodArray[0].id = 1;
            foodArray[0].price = 30;
            foodArray[1].id = 2;
            foodArray[1].price = 30;
            foodArray[2].id = 3;
            foodArray[2].price = 30;
            foodArray[3].id = 4;
            foodArray[3].price = 30;
            foodArray[4].id = 5;
            foodArray[4].price = 50;
            foodArray[5].id = 6;
            foodArray[5].price = 50;
            foodArray[6].id = 7;
            foodArray[6].price = 50;
            foodArray[7].id = 8;
            foodArray[7].price = 50;
            foodArray[8].id = 9;
            foodArray[8].price = 100;
            foodArray[9].id = 10;
            foodArray[9].price = 100;
            foodArray[10].id = 11;
            foodArray[10].price = 100;
            foodArray[11].id = 12;
            foodArray[11].price = 100;
            foodArray[12].id = 13;
            foodArray[12].price = 200;
            foodArray[13].id = 14;
            foodArray[13].price = 200;
            foodArray[14].id = 15;
            foodArray[14].price = 200;
            GotGiftFoodList(foodArray);
            var drinkArray = new GiftItem[15];
            for (int i = 0; i < 15; i++)
            {
                drinkArray[i] = new GiftItem();
            }
            drinkArray[0].id = 16;
            drinkArray[0].price = 100;
            drinkArray[1].id = 17;
            drinkArray[1].price = 100;
            drinkArray[2].id = 18;
            drinkArray[2].price = 100;
            drinkArray[3].id = 19;
            drinkArray[3].price = 200;
            drinkArray[4].id = 20;
            drinkArray[4].price = 200;
            drinkArray[5].id = 21;
            drinkArray[5].price = 200;
            drinkArray[6].id = 22;
            drinkArray[6].price = 300;
            drinkArray[7].id = 23;
            drinkArray[7].price = 300;
            drinkArray[8].id = 24;
            drinkArray[8].price = 300;
            drinkArray[9].id = 25;
            drinkArray[9].price = 400;
            drinkArray[10].id = 26;
            drinkArray[10].price = 400;
            drinkArray[11].id = 27;
            drinkArray[11].price = 400;
            drinkArray[12].id = 28;
            drinkArray[12].price = 500;
            drinkArray[13].id = 29;
            drinkArray[13].price = 500;
            drinkArray[14].id = 30;
            drinkArray[14].price = 500;
            GotGiftDrinkList(drinkArray);
        }
        else
        {        
            GameCore.Instance.RoomGiftFoodListReq(Id);
            GameCore.Instance.RoomGiftDrinkListReq(Id);
            GameCore.Instance.RoomGiftEmojiListReq(Id);
        }
    }
    /// <summary>
    /// Shows your own bubble right away; TextChatWithSeat skips your seat so the echo is not shown
    /// twice.
    /// </summary>
    void usrTextChat(string s)
    {
        GameCore.Instance.RoomTextChat(Id, s);
        SeatByRemoteId(mHumanSeatId).DidTextChat(s);
    }
    public void SendChipsFromAtoB(int from_sid,int to_sid,uint chips)
    {
        StartCoroutine(SendChipsAni(from_sid,to_sid,chips));
    }
    /// <summary>
    /// giftType 0, 1 and 2 pick food, drink or emoji sprites, with the 1-based giftId turned into
    /// an index. Example: drink id 3 uses drinks[2]. Any other type shows nothing. The shared
    /// template's sprite is set before SendGiftAni clones it. Since StartCoroutine runs up to the
    /// first yield at once, each clone gets its own sprite even when several gifts are started in a
    /// row.
    /// </summary>
    public void SendGiftFromAtoB(int from_sid, int to_sid,int giftType,int giftId)
    {
        switch (giftType)
        {
            case 0:
                gift.GetComponent<Image>().sprite = foods[giftId -1];
                break;
            case 1:
                gift.GetComponent<Image>().sprite = drinks[giftId -1];
                break;
            case 2:
                gift.GetComponent<Image>().sprite = dlgGiftStore.emojis[giftId - 1];
                break;
            default:
                return;
        }
        StartCoroutine(SendGiftAni(from_sid, to_sid));
    }
    /// <summary>
    /// Takes the chips off the sender at once and credits the receiver only after the flight ends.
    /// Positions are in world space, taken from each seat's gift button; the chip moves over 1.5 s
    /// and is destroyed on arrival.
    /// </summary>
    IEnumerator SendChipsAni(int from_sid, int to_sid,uint chips)
    {
        SeatByRemoteId(from_sid).Chips -= chips;
        var fromSeat = SeatByRemoteId(from_sid);
        var toSeat = SeatByRemoteId(to_sid);
        GameObject newChip = Instantiate(chip);
        newChip.transform.SetParent(chip.transform.parent);
        newChip.GetComponent<RectTransform>().localScale = Vector3.one;
        newChip.GetComponent<RectTransform>().position = fromSeat.btnGift.GetComponent<RectTransform>().position;
        newChip.SetActive(true);
        float posX = newChip.GetComponent<RectTransform>().position.x;
        float posY = newChip.GetComponent<RectTransform>().position.y;
        float aniTime = 1.5f;
        var targetPos = new Vector2(toSeat.btnGift.GetComponent<RectTransform>().position.x, toSeat.btnGift.GetComponent<RectTransform>().position.y);
        DOTween.To(() => posX, x => posX = x, targetPos.x, aniTime);
        DOTween.To(() => posY, x => posY = x, targetPos.y, aniTime);
        var newPos = new Vector2(posX, posY);
        while (Vector2.Distance(targetPos, newPos) > 0.1)
        {
            newPos = new Vector2(posX, posY);
            newChip.GetComponent<RectTransform>().position = newPos;
            yield return 0;
        }
        Destroy(newChip);
        toSeat.Chips += chips;
    }
    /// <summary>
    /// Flies the clone from the sender's gift button to the receiver's over 1.5 s; on arrival the
    /// clone is passed to the receiving seat rather than destroyed here.
    /// </summary>
    IEnumerator SendGiftAni(int from_sid, int to_sid)
    {
        var fromSeat = SeatByRemoteId(from_sid);
        var toSeat = SeatByRemoteId(to_sid);
        GameObject newGift = Instantiate(gift);
        newGift.transform.SetParent(gift.transform.parent);
        newGift.GetComponent<RectTransform>().localScale = Vector3.one;
        newGift.GetComponent<RectTransform>().position = fromSeat.btnGift.GetComponent<RectTransform>().position;
        newGift.SetActive(true);
        float posX = newGift.GetComponent<RectTransform>().position.x;
        float posY = newGift.GetComponent<RectTransform>().position.y;
        float aniTime = 1.5f;
        var targetPos = new Vector2(toSeat.btnGift.GetComponent<RectTransform>().position.x,toSeat.btnGift.GetComponent<RectTransform>().position.y);
        DOTween.To(() => posX, x => posX = x, targetPos.x, aniTime);
        DOTween.To(() => posY, x => posY = x, targetPos.y, aniTime );
        var newPos = new Vector2(posX,posY);
        while (Vector2.Distance(targetPos, newPos) > 0.1)
        {
            newPos = new Vector2(posX, posY);
            newGift.GetComponent<RectTransform>().position = newPos;
            yield return 0;
        }
        toSeat.GotGift(newGift);
    }
    /// <summary>
    /// Visitors get no chat or emoji buttons, and the emoji picker is closed. Leaving visitor mode
    /// hides the sit buttons, since a seated player cannot take another seat.
    /// </summary>
    public bool VisitorMode{
        get{
            return mVisitorMode;
        }
        set{
            mVisitorMode = value;
            btnChat.gameObject.SetActive(!mVisitorMode);
            btnEmoji.gameObject.SetActive(!mVisitorMode);
            if(mVisitorMode){
                dlgEmoji.Close();
            }else{
                hideSeatsSitButtons();
            }
        }
    }
    public void TextChatWithSeat(int seatid,string s)
    {
        if(seatid == mHumanSeatId){
            return;
        }
        SeatByRemoteId(seatid).DidTextChat(s);
    }
    /// <summary>
    /// The nickname is read from the seat at the time the entry arrives, so the player must still
    /// be seated.
    /// </summary>
    public void HandHistoryNewItem(int seatid,string cards,ulong chips){
        dlgHandHistory.Add(cards,SeatByRemoteId(seatid).NickName, chips);
    }
    public void OnFriendRequest(UInt32 uid)
    {
        dlgFriendRequest.Show(uid);
    }
    /// <summary>
    /// The answer can arrive after the player has left the table; then there is no name to show.
    /// </summary>
    public void OnFriendAddSucceed(UInt32 uid)
    {
        Debug.LogWarningFormat("TODO:OnFriendAddSucceed {0}",uid);
        // The notification is shown only if the player who accepted is still seated, because the
        // name comes from that seat.
        var seatView = SeatByUid(uid);
        if(null!=seatView){
            RoomView.instance.ShowNotification(uid,String.Format("[<color=lightblue>{0}</color>] accepted your friend request",seatView.NickName));
        }
    }
    public void OnFriendAddFailed(UInt32 uid)
    {
        // As with success, a rejection from someone no longer at the table is dropped without a
        // notification.
        var seatView = SeatByUid(uid);
        if(null!=seatView){
            Debug.LogWarningFormat("TODO:OnFriendAddFailed {0}, {1}",uid,seatView.NickName);
            RoomView.instance.ShowNotification(uid,String.Format("[<color=lightblue>{0}</color>] rejected your friend request",seatView.NickName));
        }
    }
}
