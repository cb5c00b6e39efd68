/*
 * Draws one table seat and switches between an idle layer holding a sit button and a playing layer
 * holding the name, chips, bet, cards, badges and avatar. SetInfo fills a taken seat, the Did*
 * methods and Win show each action as it arrives, and ClearForNewHand resets the seat between
 * hands. Clicks go back out through OnSitDown, OnSeatInfo and OnBuyGift, each carrying RemoteId.
 * Three coroutines are each kept in a field, so starting one again first stops the earlier run:
 * the action label, the turn countdown and a gift shown for 15 seconds. An mUid of 0 marks the
 * seat as empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solvirex.Dalrarix.Networking;
using static Solvirex.Dalrarix.Networking.Proto;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class SeatView : MonoBehaviour
{
    /// <summary>
    /// Seconds that ShowAction keeps a move label visible; wins use the longer
    /// timeout_for_win_action below it.
    /// </summary>
    public static int timeout_for_label_action = 3;
    public static int timeout_for_win_action = 4;
    /// <summary>
    /// Raised by ClearForNewHand with RemoteId and the pending bet; it is invoked without a null
    /// check, so it needs a subscriber whenever a bet is pending.
    /// </summary>
    public event Action<int, ulong> OnMoveBetToPot;
    public delegate void SeatIdHandler(int seatid);
    public SeatIdHandler OnSitDown;
    public SeatIdHandler OnSeatInfo;
    public SeatIdHandler OnBuyGift;

    public Image countDownImage;
    public int countDownTime;

    public ChatBubbleView chatBubble;

    private bool blocked;

    /// <summary>
    /// Set while CountDown runs; TimerStop clears it, and the countdown loop then exits on its next
    /// frame.
    /// </summary>
    private bool isTween;
    private GameObject pnlAction;
    private GameObject pnlBet;
    private Image imgCardsBackIcon;
    private Image imgBigBlind;
    private Image imgSmallBlind;
    private Image imgDealer;
    private Image imgBet;
    private Image imgCountryFlag;
    private Image imgTournamentHeadDress;
    private WebImage imgAvatar;
    private CardView card1;
    private CardView card2;

    private Button btnSit;
    public Button btnGift;

    private GameObject idleLayer;
    private GameObject playingLayer;

    /// <summary>
    /// Seat number passed to every outgoing callback and shown in debug mode; it is set only
    /// through RemoteId.
    /// </summary>
    private int mRemoteId;
    private Text txtRemoteId;
    private Text txtName;
    private Text txtAction;
    private Text txtChips;
    
    private Text txtBet;

    private animationController winAni;
    
    /// <summary>
    /// Player uid, where 0 means the seat is empty; ShowSitButton, HideSitButton, ResetForNewRound
    /// and GotGift all check it.
    /// </summary>
    private uint mUid;
    /// <summary>
    /// Chips bet in front of the seat this hand, written only through LoadBet and ClearForNewHand.
    /// </summary>
    private ulong bet = 0;
    private int mAction;

    private IEnumerator giftCoroutine;
    private IEnumerator actionCoroutine;
    private IEnumerator timerCoroutine;

    private GameObject giftObj;

    private RoomView roomView;

    void Awake()
    {
        this.txtRemoteId = this.transform.Find("RemoteId Text").GetComponent<Text>();

        this.idleLayer = this.transform.Find("Idle Layer").gameObject;

        this.playingLayer = this.transform.Find("Playing Layer").gameObject;

        this.btnSit = this.idleLayer.transform.Find("Sit Button").GetComponent<Button>();
        this.btnSit.onClick.AddListener(SitDown);

        this.btnGift = this.transform.Find("Playing Layer/Gift Button").GetComponent<Button>();
        this.btnGift.onClick.AddListener(onButtonGiftClicked);

        this.pnlAction = this.transform.Find("Playing Layer/Action Panel").gameObject;
        this.txtAction = this.transform.Find("Playing Layer/Action Panel/Text").GetComponent<Text>();
        pnlAction.SetActive(false);

        this.txtName = this.transform.Find("Playing Layer/Name Text").GetComponent<Text>();
        this.txtChips = this.transform.Find("Playing Layer/Chips Text").GetComponent<Text>();

        this.pnlBet = this.transform.Find("Playing Layer/Bet Panel").gameObject;
        this.txtBet = this.transform.Find("Playing Layer/Bet Panel/Text").GetComponent<Text>();
       

        this.imgCardsBackIcon = this.transform.Find("Playing Layer/CardsBack Image").GetComponent<Image>();
        this.imgCardsBackIcon.gameObject.SetActive(false);

        this.imgBigBlind = this.transform.Find("Playing Layer/Avatar Image/Big Blind Image").GetComponent<Image>();
        this.imgBigBlind.gameObject.SetActive(false);

        this.imgSmallBlind = this.transform.Find("Playing Layer/Avatar Image/Small Blind Image").GetComponent<Image>();
        this.imgSmallBlind.gameObject.SetActive(false);
        
        this.imgDealer = this.transform.Find("Playing Layer/Avatar Image/Dealer Image").GetComponent<Image>();
        this.imgDealer.gameObject.SetActive(false);

        this.imgCountryFlag = this.transform.Find("Playing Layer/Avatar Image/Country").GetComponent<Image>();
        this.imgTournamentHeadDress = this.transform.Find("Playing Layer/Avatar Image/HeadDress Image").GetComponent<Image>();
        this.imgTournamentHeadDress.gameObject.SetActive(false);

        this.card1 = this.transform.Find("Playing Layer/Card 1").GetComponent<CardView>();
        this.card2 = this.transform.Find("Playing Layer/Card 2").GetComponent<CardView>();

		this.winAni = this.transform.Find("Win Animation").GetComponent<animationController>();
        
        this.imgAvatar = this.transform.Find("Playing Layer/Avatar Image").GetComponent<WebImage>();

        // The avatar object must already carry an EventTrigger; a PointerClick entry is added so
        // that clicking the avatar calls OnSeatInfo.
        EventTrigger trigger = imgAvatar.transform.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener(this.OnAvatarImageClicked);
        trigger.triggers.Add(entry);

        this.chatBubble = this.transform.Find("Chat Bubble").GetComponent<ChatBubbleView>();
        this.chatBubble.Close();

        this.blocked = false;

        // Found by the object name "Canvas"; it is used only for the country and head-dress sprite
        // arrays in SetExtraInfo.
        roomView = GameObject.Find("Canvas").GetComponent<RoomView>();
    }

    // Use this for initialization
    void Start ()
    {
        this.idleLayer.SetActive(false);
        this.card1.gameObject.SetActive(false);
        this.card2.gameObject.SetActive(false);

        // The remote id label shows only in debug mode, and Update rewrites its text every frame.
        this.txtRemoteId.gameObject.SetActive(Singleton<GameCore>.Instance.DebugMode);
    }

    // Update is called once per frame
    void Update ()
    {
        this.txtRemoteId.text = this.mRemoteId.ToString();

        // Offline, as a debugging aid, keys A and S start and stop a 10-second timer on every seat.
        if (Singleton<GameCore>.Instance.OfflineMode && Input.GetKeyDown(KeyCode.A))
        {
            TimerStart(10);
        }

        if (Singleton<GameCore>.Instance.OfflineMode && Input.GetKeyDown(KeyCode.S))
        {
            TimerStop();
        }
    }

    public void SmallBlindIconShow()
    {
        this.imgSmallBlind.gameObject.SetActive(true);
    }

    public void  SmallBlindIconHide()
    {
        imgSmallBlind.gameObject.SetActive(false);
    }

    public void BigBlindIconShow()
    {
        this.imgBigBlind.gameObject.SetActive(true);
    }

    public void BigBlindIconHide()
    {
        imgBigBlind.gameObject.SetActive(false);
    }

    public void DealerIconShow()
    {
        this.imgDealer.gameObject.SetActive(true);
    }

    public void DealerIconHide()
    {
        imgDealer.gameObject.SetActive(false);
    }
   
    void cardsBackIconShow()
    {
        imgCardsBackIcon.gameObject.SetActive(true);    
    }

    void cardsBackIconHide()
    {
        imgCardsBackIcon.gameObject.SetActive(false);
    }
    public void PreflopWithoutCards()
    {
        cardsBackIconShow();
    }

    public void PreflopWithCards(int id1, int id2)
    {
        card1.Show(id1);
        card2.Show(id2);
    }

    /// <summary>
    /// At showdown the face-down icon goes and the countdown stops before both cards are revealed.
    /// </summary>
    public void ShowHandWithCards(int id1, int id2)
    {
        cardsBackIconHide();
        TimerStop();
        card1.Show(id1);
        card2.Show(id2);
    }

    public void ClearForNewHand()
    {
        // The bet moves to the pot through the event and is then zeroed, so a second call moves
        // nothing. Example: bet 200 raises OnMoveBetToPot(RemoteId, 200), after which bet is 0.
        if (bet > 0)
        {
            OnMoveBetToPot(mRemoteId, bet);
            bet = 0;
        }
        cardsBackIconHide();
        SmallBlindIconHide();
        BigBlindIconHide();
        DealerIconHide();

        this.txtAction.text = string.Empty;
        this.pnlAction.SetActive(false);

        this.pnlBet.SetActive(false);

        // Cards are made normal before hiding, so a card darkened by DarkAllCards starts the next
        // hand at full brightness.
        this.NormalAllCards();
        this.card1.Hide();
        this.card2.Hide();
    }

    public void TimerStart(int secs)
    {
        // The earlier countdown is stopped, so that it cannot end the new one through the shared
        // isTween flag.
        if (null != timerCoroutine)
        {
            StopCoroutine(timerCoroutine);
        }
        timerCoroutine = CountDown(secs);
        StartCoroutine(timerCoroutine);
    }

    /// <summary>
    /// The coroutine is not stopped here; clearing isTween makes CountDown leave its loop on the
    /// next frame.
    /// </summary>
    public void TimerStop()
    {
        this.countDownImage.gameObject.SetActive(false);
        this.isTween = false;       
    }

    /// <summary>
    /// Marks the seat as taken and fills its labels. The flag and head dress are hidden until
    /// SetExtraInfo runs for this player.
    /// </summary>
    public void SetInfo(uint uid, string name, ulong chips, ulong bet, int action)
    {
        this.gameObject.SetActive(true);
        this.playingLayer.SetActive(true);
        this.idleLayer.SetActive(false);
        
        this.mUid = uid;
        LoadBet(bet);
        this.txtChips.text = chips.ToString();
        this.txtName.text = name;

        // Same URL pattern as the profile dialog, but with the small "s" avatar size.
        this.imgAvatar.Load(Singleton<GameCore>.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + Settings.Uid);


        this.imgCountryFlag.gameObject.SetActive(false);
        this.imgTournamentHeadDress.gameObject.SetActive(false);
    }

    public void SetExtraInfo(SeatInfoUserProfileInfo info)
    {
        this.imgCountryFlag.gameObject.SetActive(false);
        this.imgTournamentHeadDress.gameObject.SetActive(false);

        // NNN means no country. Any other value is cast to int and used as an index, so
        // roomView.countries needs a sprite at every enum value that can arrive.
        if (info.country != CountryCodeAlpha3.NNN)
        {
            imgCountryFlag.gameObject.SetActive(true);
            imgCountryFlag.sprite = roomView.countries[(int)info.country];
        }

        // Any positive head-dress value shows the same sprite, index 1.
        if (info.TournamentHeadDress > 0)
        {
            imgTournamentHeadDress.gameObject.SetActive(true);
            imgTournamentHeadDress.sprite = roomView.tournamentHeadDress[1];
        }

    }

    public int RemoteId
    {
        get { return this.mRemoteId; }
        set { this.mRemoteId = value; }
    }

    public ulong Chips
    {
        // Reads the chip count back from the label, so ulong.Parse throws if the label does not
        // hold a plain number.
        get { return ulong.Parse(this.txtChips.text); }
        set { this.txtChips.text = value.ToString(); }
    }

    /// <summary>
    /// Clears the seat to empty: it destroys any gift still shown, zeroes the uid and hides both
    /// layers and the seat itself.
    /// </summary>
    public void Leave()
    {
        winAni.gameObject.SetActive(false);
        stopGiftCoroutine();
        this.mUid = 0;
        this.blocked = false;
        this.playingLayer.gameObject.SetActive(false);
        this.idleLayer.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Setting false does nothing, and reading reports whether the idle layer is active.
    /// </summary>
    public bool VisitorMode
    {
        set
        {
            if (true == value)
            {
                this.idleLayer.SetActive(true);
                this.playingLayer.SetActive(false);
                this.gameObject.SetActive(true);
            }            
        }

        get
        {
            return this.idleLayer.activeSelf;
        }
    }

    void SitDown()
    {
        if (null != OnSitDown)
        {
            this.OnSitDown(this.mRemoteId);
        }
        else
        {
            Debug.LogWarningFormat("OnSitdown {0:d}", this.mRemoteId);
        }
    }

    /// <summary>
    /// An occupied seat ignores this, as it does HideSitButton, so neither call can hide a seated
    /// player.
    /// </summary>
    public void ShowSitButton()
    {
        if (mUid > 0)
        {
            return;
        }
        this.gameObject.SetActive(true);
        this.playingLayer.SetActive(false);
        this.idleLayer.SetActive(true);
    }

    public void HideSitButton()
    {
        if (mUid > 0)
        {
            return;
        }
        this.idleLayer.SetActive(false);
        this.playingLayer.SetActive(false);
        this.gameObject.SetActive(false);
    }

   

    void onButtonGiftClicked()
    {
        if (null != OnBuyGift)
        {
            this.OnBuyGift(this.mRemoteId);
        }
    }

    /// <summary>
    /// LoadBet(0) zeroes the bet without raising OnMoveBetToPot, so a later ClearForNewHand moves
    /// nothing to the pot.
    /// </summary>
    public void Win(ulong win_chips, ulong total)
    {
        this.TimerStop();
        this.winAni.Play(true);
        this.txtChips.text = total.ToString();

        // Example: win_chips 1500 shows "+ " followed by Utils.GetFormattedNumber(1500) for 4
        // seconds.
        this.ShowAction("+ " + Utils.GetFormattedNumber(win_chips), timeout_for_win_action);
        LoadBet(0);
    }
    public void DidCheck()
    {
        TimerStop();
        ShowAction("Check", timeout_for_label_action);
        
    }

    public void DidCall(ulong bet, ulong chips)
    {
        TimerStop();
        ShowAction("Call", timeout_for_label_action);
        LoadBet(bet);
        txtChips.text = chips.ToString();
    }

    public void DidFold()
    {
        TimerStop();
        ShowAction("Fold", timeout_for_label_action);
    }

    public void DidBet(ulong bet, ulong chips)
    {
        TimerStop();
        ShowAction("Bet", timeout_for_label_action);
        LoadBet(bet);
        txtChips.text = chips.ToString();
    }

    public void DidRaise(ulong bet, ulong chips)
    {
        TimerStop();
        ShowAction("Raise", timeout_for_label_action);
        LoadBet(bet);
        txtChips.text = chips.ToString();
    }

    public void DidAllIn(ulong bet)
    {
        TimerStop();
        ShowAction("All-In", timeout_for_label_action);
        LoadBet(bet);
        // All-in leaves no chips, so the label is set directly instead of taking a chip count.
        txtChips.text = "0";
    }

    /// <summary>
    /// Keeps the field and the bet panel in step; 0 hides the panel, and any other amount shows it
    /// formatted.
    /// </summary>
    void LoadBet(ulong bet)
    {
        this.bet = bet;
        if (0 == bet)
        {
            this.pnlBet.SetActive(false);
        }
        else
        {
            pnlBet.SetActive(true);
            this.txtBet.text = Utils.GetFormattedNumber(bet);
        }
    }

    public void ShowAction(string s, int secs)
    {
        if (null != actionCoroutine)
        {
            StopCoroutine(actionCoroutine);  //otherwise action label will show continue and not obey secs time
        }
        actionCoroutine = loadAction(s, secs);
        StartCoroutine(actionCoroutine);
    }

    IEnumerator loadAction(string s, int secs)
    {
        txtAction.text = s;
        pnlAction.SetActive(true);
        yield return new WaitForSeconds(secs);
        // Fold, WFNH and All-In stay visible after the timeout until ClearForNewHand or a later
        // ShowAction replaces them.
        if ( (s != "Fold") && (s != "WFNH") && (s != "All-In") ) 
        {
            txtAction.text = string.Empty;
            pnlAction.SetActive(false);
        }

    }

    /// <summary>
    /// Restarts a full green ring, lets DOTween move a local progress value from 1 to 0 over secs,
    /// and copies it to fillAmount each frame. A fill between 1/3 and 2/3 turns yellow and a fill
    /// below 1/3 turns red, so 0.5 is yellow and 0.2 is red. At exactly 1/3 or 2/3 the colour stays
    /// as it was. The loop ends when the fill reaches 0 or TimerStop clears isTween.
    /// </summary>
    IEnumerator CountDown(int secs)
    {
        countDownImage.fillAmount = 1.0f;
        countDownImage.color = Color.green;
        this.countDownImage.gameObject.SetActive(true);

        float progress = 1;
        this.isTween = true;
        DOTween.To(() => progress, (x) => progress = x, 0, secs);

        while (countDownImage.fillAmount > 0 && isTween)
        {
            countDownImage.fillAmount = progress;

            if (countDownImage.fillAmount > 1f / 3f && countDownImage.fillAmount < 2f / 3f)
            {
                countDownImage.color = Color.yellow;
            }

            if (countDownImage.fillAmount < 1f / 3f)
            {
                countDownImage.color = Color.red;
            }
            // Waits one frame before the next update.
            yield return 0;
        }
        this.countDownImage.gameObject.SetActive(false);
        this.isTween = false;
        progress = 0;
    }

    public void ResetForNewRound()
    {     
        // Empty seats are skipped. Occupied ones drop their bet without raising OnMoveBetToPot.
        if (  mUid == 0 ) {
            return;
        }
        LoadBet(0);
    }

    public string NickName
    {
        get { return this.txtName.text; }
    }

    public uint Uid
    {
        get{ return mUid; }
    }

    public void DidTextChat(string s)
    {
        // Emoji id 0 goes with plain text, while ShowEmoji sends empty text with an id.
        this.chatBubble.Show(s, 0);
    }

    void OnAvatarImageClicked(BaseEventData eventData)
    {
        if (null != OnSeatInfo)
        {
            this.OnSeatInfo(this.mRemoteId);
        }
        else
        {
            Debug.LogWarning("OnSeatInfo");
        }
    }

    /// <summary>
    /// The seat takes ownership of the gift object. An empty seat destroys it at once; otherwise it
    /// replaces any current gift and is destroyed after 15 seconds.
    /// </summary>
    public void GotGift(GameObject gift)
    {
        if (mUid == 0) //empty seat don't show gift
        {
            Destroy(gift);
            return;
        }

       
        stopGiftCoroutine();
        startGiftCoroutine(gift);
    }

    /// <summary>
    /// Destroys the current gift object if it still exists, then stops the timer that would have
    /// destroyed it.
    /// </summary>
    private void stopGiftCoroutine() {
        if (null != giftCoroutine) {
            if (null != giftObj) {
                Destroy(giftObj);
            }
            StopCoroutine(giftCoroutine);
        }
    }

    private void startGiftCoroutine(GameObject gift) {
        giftCoroutine = _showGift(gift);
        StartCoroutine(giftCoroutine);
    }

    IEnumerator _showGift(GameObject gift)
    {
        giftObj = gift;
        yield return new WaitForSeconds(15f);
        Destroy(giftObj);
    }

    public void DarkAllCards()
    {
        card1.BeHalfDark();
        card2.BeHalfDark();
    }

    public void NormalAllCards()
    {
        card1.BeNormal();
        card2.BeNormal();
    }

    /// <summary>
    /// Only the first matching card is restored; if card1 matches, card2 is not checked.
    /// </summary>
    public void NormalCardById(int id)
    {
        if (card1.Id == id)
        {
            card1.BeNormal();
        }
        else if (card2.Id == id)
        {
            card2.BeNormal();
        }
    }


    public void ShowEmoji(uint emoji_id)
    {
        this.chatBubble.Show(string.Empty, emoji_id);
    }

}
