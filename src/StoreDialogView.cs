/*
 * Runs a purchase as a chain of GameCore events: Open requests the list, onList fills the rows,
 * and a Buy click sends a checkout. onCheckout then hands the sku and the checkout's uuid to the
 * app store, and a paid answer's receipt goes back for confirmation. The handlers are attached
 * only while the object is enabled, and a failure at any step shows its message in the result
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;
using System;

/// <summary>
/// The chips store: lists the game server's skus; Buy checks a sku out with the game server, pays
/// through the app store, and has the game server confirm the store's receipt.
/// </summary>
public class StoreDialogView : MonoBehaviour {

    public event Action OnClose;

    Button btnClose;
    Text txtNotice;
    Text txtResult;
    Transform items;
    /// <summary>
    /// Holds only the latest Buy's sku; onCheckout pays for whatever it holds when the answer
    /// comes.
    /// </summary>
    string checkoutSku;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        txtNotice = transform.Find("Notice Text").GetComponent<Text>();
        txtResult = transform.Find("Result Text").GetComponent<Text>();
        items = transform.Find("Items");
    }

    void OnEnable()
    {
        GameCore.Instance.IAPOnListSucceed += onList;
        GameCore.Instance.IAPOnListFailed += onFailed;
        GameCore.Instance.IAPOnCheckoutSucceed += onCheckout;
        GameCore.Instance.IAPOnCheckoutFailed += onFailed;
        GameCore.Instance.IAPOnConfirmSucceed += onConfirm;
        GameCore.Instance.IAPOnConfirmFailed += onFailed;
    }

    void OnDisable()
    {
        GameCore.Instance.IAPOnListSucceed -= onList;
        GameCore.Instance.IAPOnListFailed -= onFailed;
        GameCore.Instance.IAPOnCheckoutSucceed -= onCheckout;
        GameCore.Instance.IAPOnCheckoutFailed -= onFailed;
        GameCore.Instance.IAPOnConfirmSucceed -= onConfirm;
        GameCore.Instance.IAPOnConfirmFailed -= onFailed;
    }

    public void Open()
    {
        // Activating first runs OnEnable, so the handlers are attached before the list request
        // goes out.
        gameObject.SetActive(true);
        txtResult.text = string.Empty;
        GameCore.Instance.IAPGetListReq();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        if (OnClose != null) OnClose();
    }

    void onList(Proto.iap_store_list_info info)
    {
        txtNotice.text = info.notice;
        // Hides every row first, so skus missing from this list stay hidden.
        for (int i = 0; i < items.childCount; ++i)
        {
            items.GetChild(i).gameObject.SetActive(false);
        }
        foreach (Proto.iap_store_item sku in info.skus)
        {
            // Rows are not made here: each sku must name an existing child of Items.
            Transform item = items.Find(sku.sku);
            item.gameObject.SetActive(true);
            item.Find("Name Text").GetComponent<Text>().text = sku.short_name;
            item.Find("Desc Text").GetComponent<Text>().text = sku.desc;
            item.Find("Price Text").GetComponent<Text>().text = sku.price;
            Button btnBuy = item.Find("Buy Button").GetComponent<Button>();
            // Drops the previous list's listener, so one click checks out once.
            btnBuy.onClick.RemoveAllListeners();
            string id = sku.sku, price = sku.price;
            btnBuy.onClick.AddListener(() => buy(id, price));
        }
    }

    void buy(string sku, string price)
    {
        checkoutSku = sku;
        txtResult.text = "Checking out...";
        // The currency is always USD; the price is the text the list gave.
        GameCore.Instance.IAPCheckout(sku, price, "USD");
    }

    void onCheckout(Proto.iap_checkout_succeed_info info)
    {
        Billing.AppStore.Buy(checkoutSku, info.uuid, (Billing.Purchase purchase) =>
        {
            if (purchase.Paid)
            {
                txtResult.text = "Confirming...";
                // Only a paid answer is confirmed, with the store's receipt.
                GameCore.Instance.IAPConfirm(purchase.Receipt);
            }
            else txtResult.text = "The purchase was not paid.";
        });
    }

    void onConfirm(Proto.iap_confirm_succeed_info info)
    {
        txtResult.text = "Thank you! Your chips have been added.";
    }

    void onFailed(Proto.ErrorInfo error)
    {
        txtResult.text = error.msg;
    }
}
