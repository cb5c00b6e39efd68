using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hands won at this table, one row each, oldest first.
/// </summary>
public class HandHistoryView : MonoBehaviour
{
    Transform items;
    int count = 0;

    void Awake()
    {
        items = transform.Find("Items");
        transform.Find("Close Button").GetComponent<Button>().onClick.AddListener(Close);
        Close();
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// cards are the winning cards' short names, e.g. "♠A ♥K ".
    /// </summary>
    public void Add(string cards, string nickName, ulong chips)
    {
        Transform item = items.GetChild(count++);
        item.gameObject.SetActive(true);
        item.Find("Cards Text").GetComponent<Text>().text = cards;
        item.Find("Name Text").GetComponent<Text>().text = nickName;
        item.Find("Chips Text").GetComponent<Text>().text = Utils.GetFormattedNumber(chips);
    }
}
