/*
 * Shows the chips won in the daily lottery and the hours until the next one. Awake finds the close
 * button and both texts by child name, and Open fills them in.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chips the daily lottery gave and the hours until the next one.
/// </summary>
public class DailyLotteryDialogView : MonoBehaviour {

    Button btnClose;
    Text txtChips;
    Text txtNext;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        txtChips = transform.Find("Chips Text").GetComponent<Text>();
        txtNext = transform.Find("Next Text").GetComponent<Text>();
    }

    public void Open(uint chips, int nextHours)
    {
        // Activating first runs Awake on a dialog that starts inactive, so both texts are found
        // before they are filled.
        gameObject.SetActive(true);
        txtChips.text = chips.ToString();
        txtNext.text = string.Format("Next lottery in {0} hours", nextHours);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
