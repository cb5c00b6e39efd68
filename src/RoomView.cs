/*
 * Runs the poker room screen: Awake looks up child views and dialogs by name, OnEnable subscribes
 * to GameCore room and profile events, and each handler passes the event's fields on to a
 * TableView. All table lookups go through TableById, which returns the single "Table" child
 * whatever id it is given, so every table event lands on one view. Confirming the quit dialog
 * (opened by the Escape key on Android and Tizen) tells the server the player is leaving when
 * online, then loads the Lobby scene. A disconnect opens an error dialog whose yes button quits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Solvirex.Dalrarix.Networking;
using static Solvirex.Dalrarix.Networking.Proto;

/// <summary>
/// Needs RoomDebuggerController and RoomSoundController on the same GameObject, and children named
/// "Test Button", "Table", "Quit Dialog", "ServerError Dialog", "Settings Dialog" and "Notification
/// Dialog". Awake uses each lookup without a null check, so a renamed or missing one throws there.
/// </summary>
public class RoomView : MonoBehaviour
{
	// room views
	RoomDebuggerController debugger;
	/// <summary>
	/// The only table this view drives; every handler reaches it through TableById.
	/// </summary>
	TableView table5p;
	public BettingDialogView oldBetting;
	public BettingDialogView newBetting;

	// singletons
	public static RoomView instance; // view singleton
	/// <summary>
	/// Set in Awake. Start uses it, and Unity runs Start after Awake, so it is ready by then.
	/// </summary>
	public RoomSoundController sndPlayer;

	// static buttons
	Button btnTest;

	// dialogs
	QueryDialogView dlgQuit;  // first item because disabled at first, rendering not used in order
	/// <summary>
	/// Opened by onDisconnected; its yes button calls onQuitApp.
	/// </summary>
	QueryDialogView dlgServerError;
	SettingsDialogView dlgSettings;
	/// <summary>
	/// Used only by ShowNotification.
	/// </summary>
	NotificationView dlgNotification;

	// room data
	public uint currentTableId;

	// resources

	public Sprite[] countries;
	public Sprite[] defaultEmojis;
	public Sprite[] tournamentHeadDress;

	// +++ overrides
	void Awake() 
	{
		// Set on every Awake, so the most recently awakened RoomView is the one other code
		// reaches.
		instance = this;
                
		btnTest = transform.Find("Test Button").GetComponent<Button>();
		// The test button is shown only in offline mode.
		btnTest.gameObject.SetActive(GameCore.Instance.OfflineMode);

		// Every event handler ends at this component, so renaming the "Table" child breaks all of
		// them.
		table5p = transform.FindChild("Table").GetComponent<TableView>();

		debugger = GetComponent<RoomDebuggerController>();
		// The debugger runs only in offline mode.
		debugger.enabled = GameCore.Instance.OfflineMode;

		sndPlayer = GetComponent<RoomSoundController>();

		// we had issues with order, so let's enable after all other initializations
		// are done
		dlgQuit = transform.Find("Quit Dialog").GetComponent<QueryDialogView>();
		dlgQuit.Close(); // starts activated to make sure it was set up first..Close puts again to hidden
		// Fires when the player confirms leaving; see didLeave.
		dlgQuit.onYes = didLeave;

		dlgServerError = transform.Find("ServerError Dialog").GetComponent<QueryDialogView>();
		dlgServerError.Close();
		dlgServerError.onYes = onQuitApp;

		dlgSettings = transform.Find("Settings Dialog").GetComponent<SettingsDialogView>();
		dlgSettings.Close();

		// This dialog is not closed here, unlike the others, so it starts in whatever state the
		// scene gives it.
		dlgNotification = transform.Find("Notification Dialog").GetComponent<NotificationView>();
	}

	private void Start()
	{
		// Background music starts once, when the room first runs.
		sndPlayer.PlayBGM();
	}

	#region ::::::::::::  ACTION HANDLERS ::::::::::::
	/// <summary>
	/// Each += here must have a matching -= in OnDisable. GameCore outlives this view, so a handler
	/// left subscribed would keep calling into a disabled or destroyed view. Re-enabling the
	/// component subscribes again, which is why the removals must run on every disable.
	/// </summary>
	void OnEnable()
	{
                GameCore.Instance.RoomOnInitTable += onInitTable;
		GameCore.Instance.RoomOnTableBuyIn += onBuyIn;
		GameCore.Instance.RoomOnVisitorMode += onVisitorMode;
                GameCore.Instance.RoomOnTableActiveSeat += onActiveSeat;
                GameCore.Instance.RoomOnTableSeatActionReq += onSeatActionReq;
                GameCore.Instance.RoomOnNotificationNoChips += onNoChips;
                GameCore.Instance.RoomOnDeckFlopWithCards += onFlopWithCards;
                GameCore.Instance.RoomOnDeckTurnWithCard += onTurnWithCard;
                GameCore.Instance.RoomOnDeckRiverWithCard += onRiverWithCard;
				GameCore.Instance.RoomOnNotificationWaitForOthers += onWaitForOthers;
				GameCore.Instance.RoomOnSeatPreflopWithCards += onPreflopWithCards;
                GameCore.Instance.RoomOnSeatPreflopWithoutCards += onPreflopWithoutCards;
                GameCore.Instance.RoomOnSeatCheck += onCheckWithSeat;
                GameCore.Instance.RoomOnSeatCall += onCallWithSeat;
                GameCore.Instance.RoomOnSeatFold += onFoldWithSeat;
                GameCore.Instance.RoomOnSeatBet += onBetWithSeat;
                GameCore.Instance.RoomOnSeatRaise += onRaiseWithSeat;
                GameCore.Instance.RoomOnSeatAllIn += onAllInWithSeat;
                GameCore.Instance.RoomOnSeatInfo += onSeatInfo;
                GameCore.Instance.RoomOnSitDown += onSitDown;
				GameCore.Instance.RoomOnNotificationWaitForNextHand += onWaitForNextHand;
				GameCore.Instance.RoomOnSeatLeave += onLeaveWithSeat;
				GameCore.Instance.RoomOnTableHandEnd += onTableHandEnd;
                GameCore.Instance.RoomOnSeatShowHand += onShowHandWithSeat;
                GameCore.Instance.RoomOnWinner += onWinWithSeat;
                GameCore.Instance.RoomOnSeatSendChips += onSendChipsWithSeat;
                GameCore.Instance.RoomOnSeatTextChat += onTextChatWithSeat;
                GameCore.Instance.RoomOnGiftStoreFoodList += onGiftFoodList;
                GameCore.Instance.RoomOnGiftStoreDrinkList += onGiftDrinkList;
                GameCore.Instance.RoomOnGiftStoreEmojiList += onGiftEmojiList;
                GameCore.Instance.RoomOnProfileLike += onProfileLike;
                GameCore.Instance.RoomOnTableHandStart += onHandStart;
                GameCore.Instance.RoomOnSeatSendGift += onSendGiftWithSeat;
                GameCore.Instance.OnDisconnected += onDisconnected;
				GameCore.Instance.RoomOnHandHistoryNewItem += onTableHandHistoryNewItem;
				GameCore.Instance.ProfileOnFriendRequest += onTableFriendRequest;
				GameCore.Instance.ProfileOnAddFriendSucceed += onTableAddFriendSucceed;
				GameCore.Instance.ProfileOnAddFriendFailed += onTableAddFriendFailed;
				GameCore.Instance.RoomOnShowEmojiWithSeat += onTableShowEmojiWithSeat;
				GameCore.Instance.RoomOnSeatInfoGotProfile += onSeatInfoGotProfile;
 
        }

	/// <summary>
	/// Mirrors OnEnable line for line; a handler added there must also be removed here.
	/// </summary>
	void OnDisable()
	{
		GameCore.Instance.RoomOnInitTable -= onInitTable;
		GameCore.Instance.RoomOnTableBuyIn -= onBuyIn;
		GameCore.Instance.RoomOnVisitorMode -= onVisitorMode;
		GameCore.Instance.RoomOnTableActiveSeat -= onActiveSeat;
        GameCore.Instance.RoomOnTableSeatActionReq -= onSeatActionReq;
        GameCore.Instance.RoomOnNotificationNoChips -= onNoChips;
        GameCore.Instance.RoomOnDeckFlopWithCards -= onFlopWithCards;
        GameCore.Instance.RoomOnDeckTurnWithCard -= onTurnWithCard;
        GameCore.Instance.RoomOnDeckRiverWithCard -= onRiverWithCard;
		GameCore.Instance.RoomOnNotificationWaitForOthers -= onWaitForOthers;
		GameCore.Instance.RoomOnSeatPreflopWithCards -= onPreflopWithCards;
        GameCore.Instance.RoomOnSeatPreflopWithoutCards -= onPreflopWithoutCards;
        GameCore.Instance.RoomOnSeatCheck -= onCheckWithSeat;
        GameCore.Instance.RoomOnSeatCall -= onCallWithSeat;
        GameCore.Instance.RoomOnSeatFold -= onFoldWithSeat;
        GameCore.Instance.RoomOnSeatBet -= onBetWithSeat;
        GameCore.Instance.RoomOnSeatRaise -= onRaiseWithSeat;
        GameCore.Instance.RoomOnSeatAllIn -= onAllInWithSeat;
        GameCore.Instance.RoomOnSeatInfo -= onSeatInfo;
        GameCore.Instance.RoomOnSitDown -= onSitDown;
		GameCore.Instance.RoomOnNotificationWaitForNextHand -= onWaitForNextHand;
		GameCore.Instance.RoomOnSeatLeave -= onLeaveWithSeat;
		GameCore.Instance.RoomOnTableHandEnd -= onTableHandEnd;
		GameCore.Instance.RoomOnSeatShowHand -= onShowHandWithSeat;
		GameCore.Instance.RoomOnWinner -= onWinWithSeat;
		GameCore.Instance.RoomOnSeatSendChips -= onSendChipsWithSeat;
		GameCore.Instance.RoomOnSeatTextChat -= onTextChatWithSeat;
		GameCore.Instance.RoomOnGiftStoreFoodList -= onGiftFoodList;
		GameCore.Instance.RoomOnGiftStoreDrinkList -= onGiftDrinkList;
		GameCore.Instance.RoomOnGiftStoreEmojiList -= onGiftEmojiList;
		GameCore.Instance.RoomOnProfileLike -= onProfileLike;
        GameCore.Instance.RoomOnTableHandStart -= onHandStart;
        GameCore.Instance.RoomOnSeatSendGift -= onSendGiftWithSeat;        
		GameCore.Instance.OnDisconnected -= onDisconnected;
		GameCore.Instance.RoomOnHandHistoryNewItem -= onTableHandHistoryNewItem;
		GameCore.Instance.ProfileOnFriendRequest -= onTableFriendRequest;
		GameCore.Instance.ProfileOnAddFriendSucceed -= onTableAddFriendSucceed;
		GameCore.Instance.ProfileOnAddFriendFailed -= onTableAddFriendFailed;
		GameCore.Instance.RoomOnShowEmojiWithSeat -= onTableShowEmojiWithSeat;
		GameCore.Instance.RoomOnSeatInfoGotProfile -= onSeatInfoGotProfile;

	}


	/// <summary>
	/// Passes a literal 1 instead of a table id. TableById ignores its argument, so this still
	/// reaches the single table.
	/// </summary>
	void onTableShowEmojiWithSeat(EmojiInfo info)
	{
		TableById ( 1 ).ShowEmojiWithSeat ( info.sid , info.emoji_id );
	}

	void onSeatInfoGotProfile(SeatInfoUserProfileInfo info)
	{
		// Routes by the event's own table id, unlike the emoji and friend handlers.
		TableById(info.tid).GotProfileByUid(info);
	}

	void onTableFriendRequest(FriendRequestInfo info)
	{
		// The friend request, success and failure handlers all go to table 1 and pass only the
		// user id.
		TableById (1).OnFriendRequest(info.uid);
	}

	void onTableAddFriendSucceed(FriendRequestInfo info)
	{
		TableById (1).OnFriendAddSucceed ( info.uid );
	}

	void onTableAddFriendFailed(FriendRequestInfo info)
	{
		TableById (1).OnFriendAddFailed ( info.uid );
	}

	void onTableHandHistoryNewItem(uint tid, int seatid, string cards, ulong chips)
	{
		TableById (tid).HandHistoryNewItem (seatid, cards, chips);
	}

    void onSendGiftWithSeat(SendGiftInfo info)
    {
        // Sends the sender seat, the recipient seats, the gift type and id, and the sender's new
        // balance, so the table can update that seat's chips.
        TableById(info.Tid).GotGiftSend(info.FromSeat, info.ToSeats, info.Type, info.Id, info.FromSeatBalance);
    }

    void onHandStart(HandStartInfo info)
    {
        // Hands the dealer, blind, both blind seats with their bets and remaining chips, and the
        // main pot to the table in one call.
        TableById(info.tid).HandStart(info.dealer_seat_id, info.blind, info.sb_seat_id, info.sb_seat_bet, info.sb_seat_chips, info.bb_seat_id, info.bb_seat_bet, info.bb_seat_chips, info.mainpot);
	}

	void onProfileLike(uint tid, uint uid)
	{
		TableById (tid).GotProfileLike (uid);
	}

	void onGiftDrinkList(GiftList info)
	{
		TableById ( info.tid).GotGiftDrinkList ( info.list );
	}

	void onGiftFoodList(GiftList info)
	{
		TableById ( info.tid ).GotGiftFoodList ( info.list );
	}

	void onGiftEmojiList(GiftList info)
	{
		TableById ( info.tid ).GotGiftEmojiList ( info.list );
	}

	void onTextChatWithSeat(uint tid, int channel_id , int sid, string s)
	{
		// channel_id is not passed on; the table sees only the seat and the text.
		TableById(tid).TextChatWithSeat(sid, s);
	}

    void onWinWithSeat(Winner info)
    {
		// handtype is cast to int because the table takes an int hand rank.
		TableById(info.tid).WinWithSeat(info.seat, (int)info.handtype, info.chips, info.total , info.cards);
    }

    void onSendChipsWithSeat(uint tid, int from_sid, int to_sid, uint chips)
    {
        TableById(tid).SendChipsFromAtoB(from_sid, to_sid, chips);
    }

    void onShowHandWithSeat(uint tid, int sid, int card1, int card2)
    {
		// The seat is found by its server-side id before the hole cards are revealed.
		TableById(tid).SeatByRemoteId(sid).ShowHandWithCards(card1, card2);
    }

	void onTableHandEnd(uint tid)
	{
        // End of hand clears the table's per-hand state.
        TableById(tid).HandClean();
	}

	void onLeaveWithSeat(uint tid, int sid)
	{
		TableById(tid).LeaveWithSeat(sid);
	}

	void onWaitForNextHand(uint tid)
	{
        TableById(tid).WaitForNextHand();
    }

    void onSitDown(uint tid, int sid)
    {
		TableById(tid).SitDownWithSeat(sid);
	}

    void onSeatInfo(SeatInfo info)
    {
        // The protocol action enum is passed as an int, the same conversion onInitTable uses for
        // its seats.
        TableById(info.Tid).SetInfoWithSeat(info.Id, info.Uid, info.Name, info.Chips, info.Bet, (int)info.Action);
    }

 	void onAllInWithSeat(SeatChipsBetInfo info)
	{
		// Only the bet is passed on for all-in; raise, bet and call also pass the seat's remaining
		// chips.
		TableById(info.tid).AllInWithSeat(info.sid, info.bet);
	}

	void onRaiseWithSeat(SeatChipsBetInfo info)
	{
        TableById(info.tid).RaiseWithSeat(info.sid, info.bet, info.chips);
	}

	void onBetWithSeat(SeatChipsBetInfo info)
	{
		TableById(info.tid).BetWithSeat(info.sid, info.bet, info.chips);
	}

	void onFoldWithSeat(uint tid, int sid)
	{
		TableById(tid).FoldWithSeat(sid);
	}

	void onCallWithSeat(SeatChipsBetInfo info)
	{
		TableById(info.tid).CallWithSeat(info.sid, info.bet, info.chips);
	}

	void onCheckWithSeat(uint tid, int sid)
	{
		TableById(tid).CheckWithSeat(sid);
	}

	void onPreflopWithoutCards(uint tid, int sid)
	{
		TableById(tid).PreflopWithoutCards(sid);
	}

	void onPreflopWithCards(uint tid, int card1, int card2)
	{
		TableById(tid).PreflopWithCards(card1, card2);

	}

	/// <summary>
	/// Rebuilds the whole table from a server snapshot. Init resets it first, then the id, size,
	/// tax and own seat are set, each seat is filled in, the community cards and own hole cards are
	/// drawn, the active seat is marked, and SyncDone runs last once everything is in place.
	/// </summary>
	void onInitTable(TableInitInfo info)
	{
		Debug.LogWarningFormat("onInitTable id={0}", info.Id);
        // Always table 1; info.Id is stored on the view rather than used for lookup.
        TableView tv = TableById(1);
        tv.Init();
		tv.Id = info.Id ;
		tv.Size = info.Size ;
		tv.Tax = info.Tax ;
		tv.HumanSeatId = info.HumanSeatId ;

        foreach (var item in info.Seats)
        {
            tv.SetInfoWithSeat( item.Id, item.Uid, item.Name, item.Chips, item.Bet,  (int)item.Action);
        }

		if ( info.CommunityCards.Length >0 )
		{
			// Community card slots count from 1: with a three-card flop, cards [0], [1] and [2] go
			// to slots 1, 2 and 3.
			for ( int n= 0 ; n < info.CommunityCards.Length ; n++ )
			{
				tv.ShowCommunityCardWithIdAndCardId(n+1 , info.CommunityCards[n]);
			}

		}

        // INVALID_CARD comes from Proto. If either hole card equals it, no hand is shown for the
        // human seat.
        if ( info.Card1 != INVALID_CARD &&  info.Card2 != INVALID_CARD )
        {
			tv.ShowHandWithSeat(info.HumanSeatId,info.Card1, info.Card2);
		}

        tv.SetActiveSeat(info.CurrentSeatId);
        // Called only after the rest of the snapshot has been applied.
        tv.SyncDone();
	}


    void onBuyIn(BuyInInfo info)
    {
        // min and max bound the buy-in amount; balance is the player's current funds.
        TableById(info.tid).ShowBuyInDialog(info.min, info.max, info.balance);
    }

	void onNoChips(uint tid)
	{
		TableById (tid).NoEnoughChips ();
	}

	void onWaitForOthers(uint tid)
	{
		TableById(tid).WaitForOthers();
	}

	void onVisitorMode(VisitorInfo info)
	{
		TableView tv = TableById(info.tid);
		tv.VisitorMode = info.isVisitor;
		// Seats are marked only when turning visitor mode on. Turning it off clears the table flag
		// but leaves each seat's flag as it was.
		if (info.isVisitor)
			foreach (int sid in info.idleSeats)
			{
				tv.SeatByRemoteId(sid).VisitorMode = true;
			}
	}

	void onFlopWithCards(FlopInfo info)
	{
		// Each street's event also carries the main pot, so the pot display refreshes along with
		// the cards.
		TableById(info.tid).FlopWithCards(info.card1, info.card2, info.card3 , info.mainpot);
	}

	void onRiverWithCard(RiverInfo info)
	{
       TableById(info.tid).RiverWithCard(info.card, info.mainpot);
	}

	void onTurnWithCard(TurnInfo info)
	{
        TableById(info.tid).TurnWithCard(info.card, info.mainpot);
	}

	void onActiveSeat(uint tid, int sid)
	{
        TableById(tid).SetActiveSeat(sid);
	}

	void onSeatActionReq(SeatActionReqInfo info)
	{
		// The flags decide which action buttons appear; min and max bound the bet or raise, and
		// chips is the seat's stack.
		TableById(info.tid).ShowActionButtons(info.canFold, info.canCheck, info.canBet, info.canCall, info.canRaise, info.min, info.max , info.chips);
	}

	void onQuitApp()
	{
		// Application.Quit does nothing when running inside the Unity editor.
		Application.Quit();
	}

	// Update is called once per frame
	void Update()
    {
        // back button on these platforms opens the quit dialog
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.TizenPlayer)
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On these platforms the back button arrives as KeyCode.Escape.
                OpenQuitDialog();
            }
    }
    #endregion

    #region :::::::::::  EVENT HANDLERS :::::::::::
    /// <summary>
    /// In offline mode the server is never told the player left; the scene still switches to the
    /// Lobby.
    /// </summary>
    public void didLeave()
	{
		if (!GameCore.Instance.OfflineMode)
		{
			// The id is read from the table view, which onInitTable filled from the server
			// snapshot.
			currentTableId = table5p.Id;
			GameCore.Instance.RoomLeave(currentTableId);
		}
		switchToLobby();
    }
    #endregion

    #region ::::::::::::  ROOM METHODS :::::::::::
    public TableView TableById(uint id)
    {
		// The id is ignored; there is only one table view.
		return table5p;
	}
	#endregion
        
	#region :::::::::::  VIEW METHODS :::::::::::

        public void OpenSettingsDialog()
        {
                dlgSettings.Open();
        }

        public void AbuseReq(uint tid, uint uid)
        {
        }

        public void AddFriendReq(uint tid, uint uid)
        {

        }
        
	public void OpenQuitDialog()
	{
		// dlgQuit's yes button is wired to didLeave in Awake.
		dlgQuit.Open("Leave Table", "Are you sure your want to leave the table?");
	}
	#endregion

	#region ::::::::::::  NAVIGATION ::::::::::::
	void switchToMainMenu()
	{
		SceneManager.LoadScene("MainMenu");
	}
	void switchToLobby()
	{
		// Loading the Lobby unloads this scene, which runs OnDisable and removes every GameCore
		// subscription.
		SceneManager.LoadScene("Lobby");
	}
	#endregion

        #region :::::::::::  TABLE EVENT HANDLERS :::::::::::

        void onDisconnected()
        {
		Debug.LogWarning("Room onDisconnected");
		// Repeated disconnect events do not reopen or reset the dialog while it is already
		// showing.
		if (!dlgServerError.gameObject.activeSelf)
		{
			dlgServerError.Open("Unable to connect", "Unable to establish connection with game servers. Please check your Internet connection...");
		}
        }
	#endregion

	#region ::::::::::::  NOTIFICATIONS ::::::::::::
	public void ShowNotification(uint uid , string txt)
	{
                // Builds the avatar address as APIServer plus "/profiles/{uid}/avatar/s/{uid}";
                // for uid 42 the path ends in "/profiles/42/avatar/s/42".
                dlgNotification.Open(string.Format("{0:s}/profiles/{1:d}/avatar/s/{2:d}",GameCore.Instance.APIServer,uid,uid) , txt);
	}
	#endregion
}
