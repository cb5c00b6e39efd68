using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chips in the middle of the table.
/// </summary>
public class MainPotView : MonoBehaviour
{
    Text txtValue;

    void Awake()
    {
        txtValue = transform.Find("Value Text").GetComponent<Text>();
    }

    public ulong Value
    {
        set { txtValue.text = Utils.GetFormattedNumber(value); }
    }
}
