/*
 * Picks an amount of chips to send to a seat. Open records the target seat and an upper limit, and
 * the preset buttons add 100, 1000, 10000 or 100000 to the amount. Update clamps the amount to the
 * limit each frame and shows it. Send passes the seat and the capped amount to OnSendChips and
 * closes the dialog, and Close resets the seat, limit and amount to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;
using static Solvirex.Dalrarix.Networking.Proto;

public class SendChipsDialogView : MonoBehaviour
{
    public delegate void SendChipsHandler(int sid, uint chips);

    public SendChipsHandler OnSendChips;

    private Button btnCancel;
    private Button btnSend;
    private Button btnClose;

    private Button btn100Chips;
    private Button btn1kChips;
    private Button btn10kChips;
    private Button btn100kChips;

    private Text txtValue;

    /// <summary>
    /// Upper limit set by Open; it is 0 after Close, so any amount is clamped to 0 until the dialog
    /// is opened again.
    /// </summary>
    private uint max = 0;
    private uint value = 0;

    // target seatid
    private int mSeatId = 0;

    void Awake()
    {
        this.btnCancel = this.transform.FindChild("Cancel Button").GetComponent<Button>();
        this.btnSend   = this.transform.FindChild("Send Button").GetComponent<Button>();
        this.btnClose  = this.transform.FindChild("Close Button").GetComponent<Button>();

        this.btn100Chips = this.transform.FindChild("100 Chips Button").GetComponent<Button>();
        this.btn1kChips  = this.transform.FindChild("1K Chips Button").GetComponent<Button>();
        this.btn10kChips = this.transform.FindChild("10K Chips Button").GetComponent<Button>();
        this.btn100kChips = this.transform.FindChild("100K Chips Button").GetComponent<Button>();

        this.txtValue = this.transform.FindChild("Value Box").FindChild("Value Text").GetComponent<Text>();

        this.btnClose.onClick.AddListener(this.Close);
        this.btnCancel.onClick.AddListener(this.Close);
        this.btnSend.onClick.AddListener(this.ButtonSendOnClick);
        this.btn100Chips.onClick.AddListener(add100);
        this.btn1kChips.onClick.AddListener(add1k);
        this.btn10kChips.onClick.AddListener(add10k);
        this.btn100kChips.onClick.AddListener(add100k);
    }

    void Update()
    {
        // Example: with max 2500, three 1K presses make 3000, which the next frame clamps to 2500.
        if (value > max)
        {
            value = max;
        }

        this.txtValue.text = value.ToString();
    }

    /// <summary>
    /// Cancel and Close both come here, so leaving the dialog either way discards the chosen
    /// amount.
    /// </summary>
    void Close()
    {
        mSeatId = 0;
        max = 0;
        value = 0;
        this.gameObject.SetActive(false);
    }

    void add100()
    {
        this.value += 100;
    }

    void add1k()
    {
        this.value += 1000;
    }

    void add10k()
    {
        this.value += 10000;
    }

    void add100k()
    {
        this.value += 100000;
    }

    void ButtonSendOnClick()
    {
        // A value of 0 sends nothing, but the dialog still closes. The cap is applied here too, as
        // an add in the same frame has not been capped by Update yet.
        if (value > 0 && null != OnSendChips)
        {
            this.OnSendChips(mSeatId, value > max ? max : value);
        }
        this.Close();
    }

    /// <summary>
    /// The amount is not reset here; it starts at 0 because the earlier Close cleared it.
    /// </summary>
    public void Open(int sid, uint max)
    {
        this.mSeatId = sid;
        this.max = max;
        this.gameObject.SetActive(true);
    }
}
