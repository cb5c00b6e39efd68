/*
 * Wraps the table's action bar. ShowWithMainButtons lays out one turn's choices and resets the
 * amount to min. Each button click first hides the main panel and then calls the matching hook, if
 * one is set. Less and More only change the held amount and its label, and nothing is sent until
 * Bet or Raise is clicked. Awake looks up every child by path, so the bar's children must carry
 * these exact names.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's turn: the main buttons fold, check, call, bet, raise or go all-in; bet and raise
/// send the amount chosen with Less and More, which move it a tenth of the way between min and max.
/// Out of turn the bar shows a tip instead.
/// </summary>
public class ActionBarView : MonoBehaviour
{
    public delegate void ActionHook();
    public delegate void BetHook(ulong chips);

    /// <summary>
    /// Hooks may be left null; each handler checks before calling.
    /// </summary>
    public ActionHook OnCall;
    public ActionHook OnCheck;
    public ActionHook OnFold;
    public ActionHook OnAllIn;
    public BetHook OnBet;

    GameObject pnlMain;
    Button btnFold;
    Button btnCheck;
    Button btnCall;
    Button btnBet;
    Button btnRaise;
    Button btnAllIn;
    Button btnLess;
    Button btnMore;
    Text txtAmount;
    Text txtTip;

    /// <summary>
    /// Set for each turn by ShowWithMainButtons, which resets amount to min; Less and More then
    /// move amount through Utils.StepBetween.
    /// </summary>
    ulong min = 0;
    ulong max = 0;
    ulong amount = 0;

    void Awake()
    {
        pnlMain = transform.Find("Main Buttons").gameObject;
        btnFold = transform.Find("Main Buttons/Fold Button").GetComponent<Button>();
        btnFold.onClick.AddListener(fold);
        btnCheck = transform.Find("Main Buttons/Check Button").GetComponent<Button>();
        btnCheck.onClick.AddListener(check);
        btnCall = transform.Find("Main Buttons/Call Button").GetComponent<Button>();
        btnCall.onClick.AddListener(call);
        btnBet = transform.Find("Main Buttons/Bet Button").GetComponent<Button>();
        btnBet.onClick.AddListener(bet);
        btnRaise = transform.Find("Main Buttons/Raise Button").GetComponent<Button>();
        // Raise shares the Bet handler, so both report the chosen amount through OnBet.
        btnRaise.onClick.AddListener(bet);
        btnAllIn = transform.Find("Main Buttons/AllIn Button").GetComponent<Button>();
        btnAllIn.onClick.AddListener(allIn);
        btnLess = transform.Find("Main Buttons/Less Button").GetComponent<Button>();
        btnLess.onClick.AddListener(less);
        btnMore = transform.Find("Main Buttons/More Button").GetComponent<Button>();
        btnMore.onClick.AddListener(more);
        txtAmount = transform.Find("Main Buttons/Amount Text").GetComponent<Text>();
        txtTip = transform.Find("Tip Text").GetComponent<Text>();
    }

    public void ShowWithMainButtons(bool fold, bool check, bool bet, bool call, bool raise, ulong min, ulong max, ulong balance)
    {
        gameObject.SetActive(true);
        txtTip.gameObject.SetActive(false);
        pnlMain.SetActive(true);
        btnFold.gameObject.SetActive(fold);
        btnCheck.gameObject.SetActive(check);
        btnBet.gameObject.SetActive(bet);
        btnCall.gameObject.SetActive(call);
        btnRaise.gameObject.SetActive(raise);
        // All-in depends only on balance, not on the flags: any balance above 0 shows it.
        btnAllIn.gameObject.SetActive(balance > 0);
        // The amount controls show when either bet or raise is offered.
        btnLess.gameObject.SetActive(bet || raise);
        btnMore.gameObject.SetActive(bet || raise);
        txtAmount.gameObject.SetActive(bet || raise);
        this.min = min;
        this.max = max;
        Amount = min;
    }

    public void ShowTip(string s)
    {
        gameObject.SetActive(true);
        pnlMain.SetActive(false);
        txtTip.gameObject.SetActive(true);
        txtTip.text = s;
    }

    /// <summary>
    /// Hides only the main panel; the bar itself and the tip keep their state.
    /// </summary>
    public void CloseMainButtons()
    {
        pnlMain.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Setter only: reads go through the amount field, and each set also rewrites the amount label.
    /// </summary>
    ulong Amount
    {
        set
        {
            amount = value;
            txtAmount.text = Utils.GetFormattedNumber(amount);
        }
    }

    void less()
    {
        Amount = Utils.StepBetween(amount, min, max, false);
    }

    void more()
    {
        Amount = Utils.StepBetween(amount, min, max, true);
    }

    // Each button takes the main buttons away first, so one turn cannot be answered twice.
    void fold()
    {
        CloseMainButtons();
        if (null != OnFold) OnFold();
    }

    void check()
    {
        CloseMainButtons();
        if (null != OnCheck) OnCheck();
    }

    void call()
    {
        CloseMainButtons();
        if (null != OnCall) OnCall();
    }

    void bet()
    {
        CloseMainButtons();
        if (null != OnBet) OnBet(amount);
    }

    void allIn()
    {
        CloseMainButtons();
        if (null != OnAllIn) OnAllIn();
    }
}
