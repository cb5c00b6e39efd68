using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player their chips do not reach the table's buy-in. Buy hands on to the store; either
/// way the dialog closes and OnCloseHandler runs.
/// </summary>
public class NoEnoughChipsDialogView : MonoBehaviour
{
    public delegate void BuyHook();

    public BuyHook OnBuyHook;
    public event Action OnCloseHandler;

    void Awake()
    {
        transform.Find("Buy Button").GetComponent<Button>().onClick.AddListener(buy);
        transform.Find("Close Button").GetComponent<Button>().onClick.AddListener(Close);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (null != OnCloseHandler) OnCloseHandler();
    }

    void buy()
    {
        if (null != OnBuyHook) OnBuyHook();
        Close();
    }
}
