/*
 * Holds min, max and the chosen value for one opening. Open shows the dialog, writes the three
 * labels and resets the value to min. BuyIn and Cancel each hide the dialog before calling their
 * hook, which may be null. Balance is only displayed; it is not passed to Utils.StepBetween, so it
 * does not bound the value.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chooses how many chips to bring to the table: from min, moved a tenth of the way between min and
/// max by Less and More.
/// </summary>
public class BuyInDialogView : MonoBehaviour
{
    public delegate void BuyInHook(ulong chips);
    public delegate void CancelHook();

    public BuyInHook OnBuyIn;
    public CancelHook OnCancel;

    Text txtMin;
    Text txtMax;
    Text txtBalance;
    Text txtValue;

    ulong min = 0;
    ulong max = 0;
    /// <summary>
    /// Starts at min on each Open; OnBuyIn receives it as moved by Less and More.
    /// </summary>
    ulong value = 0;

    void Awake()
    {
        txtMin = transform.Find("Min Text").GetComponent<Text>();
        txtMax = transform.Find("Max Text").GetComponent<Text>();
        txtBalance = transform.Find("Balance Text").GetComponent<Text>();
        txtValue = transform.Find("Value Text").GetComponent<Text>();
        transform.Find("Less Button").GetComponent<Button>().onClick.AddListener(less);
        transform.Find("More Button").GetComponent<Button>().onClick.AddListener(more);
        transform.Find("BuyIn Button").GetComponent<Button>().onClick.AddListener(buyIn);
        transform.Find("Cancel Button").GetComponent<Button>().onClick.AddListener(cancel);
        // The Close button does the same as Cancel, so OnCancel fires either way.
        transform.Find("Close Button").GetComponent<Button>().onClick.AddListener(cancel);
    }

    public void Open(ulong min, ulong max, ulong balance)
    {
        gameObject.SetActive(true);
        this.min = min;
        this.max = max;
        txtMin.text = Utils.GetFormattedNumber(min);
        txtMax.text = Utils.GetFormattedNumber(max);
        txtBalance.text = Utils.GetFormattedNumber(balance);
        Value = min;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    ulong Value
    {
        set
        {
            this.value = value;
            txtValue.text = Utils.GetFormattedNumber(value);
        }
    }

    void less()
    {
        Value = Utils.StepBetween(value, min, max, false);
    }

    void more()
    {
        Value = Utils.StepBetween(value, min, max, true);
    }

    void buyIn()
    {
        Close();
        if (null != OnBuyIn) OnBuyIn(value);
    }

    void cancel()
    {
        Close();
        if (null != OnCancel) OnCancel();
    }
}
