/*
 * Drives the inbox through GameCore requests and events. Open shows the list and asks for it; a
 * row click records the sender and asks for their messages; Send posts the reply box's text to
 * that sender. Replies arrive as events, subscribed only while the dialog is enabled, so a reply
 * arriving after Close changes nothing. Both views reuse fixed child rows: all are hidden, then
 * the first ones are filled. An answer must have no more entries than there are rows.
 */
using UnityEngine;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;

/// <summary>
/// The inbox: who wrote and how many messages, then one sender's messages, with a reply box.
/// Rows are the children of "List" and of "Detail/Messages", shown as many as there are entries.
/// </summary>
public class InboxDialogView : MonoBehaviour {

    Button btnClose;
    Button btnBack;
    Button btnSend;
    Transform list;
    GameObject detail;
    Transform messages;
    InputField inputMessage;
    Text txtResult;
    /// <summary>
    /// Set by openDetail and used by send and the refresh after a send; it stays 0 until a row is
    /// opened.
    /// </summary>
    uint detailUid;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        list = transform.Find("List");
        detail = transform.Find("Detail").gameObject;
        btnBack = transform.Find("Detail/Back Button").GetComponent<Button>();
        // Back reopens the list view, which also asks for the list again.
        btnBack.onClick.AddListener(Open);
        messages = transform.Find("Detail/Messages");
        inputMessage = transform.Find("Detail/Message InputField").GetComponent<InputField>();
        btnSend = transform.Find("Detail/Send Button").GetComponent<Button>();
        btnSend.onClick.AddListener(send);
        txtResult = transform.Find("Detail/Result Text").GetComponent<Text>();
    }

    void OnEnable()
    {
        GameCore.Instance.MainMenuOnInboxListSucceed += gotList;
        GameCore.Instance.MainMenuOnInboxListDetailSucceed += gotDetail;
        GameCore.Instance.MainMenuOnInboxSendSucceed += onSendSucceed;
        GameCore.Instance.MainMenuOnInboxSendFailed += onSendFailed;
    }

    void OnDisable()
    {
        GameCore.Instance.MainMenuOnInboxListSucceed -= gotList;
        GameCore.Instance.MainMenuOnInboxListDetailSucceed -= gotDetail;
        GameCore.Instance.MainMenuOnInboxSendSucceed -= onSendSucceed;
        GameCore.Instance.MainMenuOnInboxSendFailed -= onSendFailed;
    }

    public void Open()
    {
        gameObject.SetActive(true);
        list.gameObject.SetActive(true);
        detail.SetActive(false);
        GameCore.Instance.MainMenuInboxListReq();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void gotList(Proto.InboxList info)
    {
        for (int i = 0; i < list.childCount; ++i)
        {
            list.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < info.list.Length; ++i)
        {
            Transform row = list.GetChild(i);
            row.gameObject.SetActive(true);
            uint uid = info.list[i].uid;
            row.Find("Uid Text").GetComponent<Text>().text = uid.ToString();
            row.Find("Amount Text").GetComponent<Text>().text = info.list[i].amount.ToString();
            row.Find("Avatar Image").GetComponent<WebImage>().Load(GameCore.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + uid);
            Button btnOpen = row.GetComponent<Button>();
            // Cleared first because rows are reused, so a row never keeps a listener for an
            // earlier sender.
            btnOpen.onClick.RemoveAllListeners();
            // uid is a fresh local in each iteration, so every row's lambda opens its own sender.
            btnOpen.onClick.AddListener(() => openDetail(uid));
        }
    }

    void openDetail(uint uid)
    {
        detailUid = uid;
        list.gameObject.SetActive(false);
        detail.SetActive(true);
        txtResult.text = string.Empty;
        GameCore.Instance.MainMenuInboxListDetailReq(uid);
    }

    void gotDetail(Proto.InboxListDetail info)
    {
        for (int i = 0; i < messages.childCount; ++i)
        {
            messages.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < info.list.Length; ++i)
        {
            Transform row = messages.GetChild(i);
            row.gameObject.SetActive(true);
            row.GetComponent<Text>().text = info.list[i].Message;
        }
    }

    void send()
    {
        // Sends whatever the box holds, even empty text; the result comes back through
        // onSendSucceed or onSendFailed.
        GameCore.Instance.MainMenuInboxSendReq(detailUid, inputMessage.text);
    }

    void onSendSucceed()
    {
        inputMessage.text = string.Empty;
        txtResult.text = "Message sent.";
        // Asks again for the same sender's messages after a successful send.
        GameCore.Instance.MainMenuInboxListDetailReq(detailUid);
    }

    void onSendFailed(Proto.ErrorInfo error)
    {
        txtResult.text = error.msg;
    }
}
