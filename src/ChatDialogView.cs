using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a line for the table. Send hands a non-empty line to _onSendHook and closes the dialog.
/// </summary>
public class ChatDialogView : MonoBehaviour
{
    public delegate void SendHook(string s);

    public SendHook _onSendHook;

    InputField input;

    void Awake()
    {
        input = transform.Find("Input").GetComponent<InputField>();
        transform.Find("Send Button").GetComponent<Button>().onClick.AddListener(send);
        transform.Find("Close Button").GetComponent<Button>().onClick.AddListener(Close);
        Close();
    }

    public void Open()
    {
        input.text = string.Empty;
        gameObject.SetActive(true);
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    void send()
    {
        if (input.text.Length > 0)
        {
            if (null != _onSendHook) _onSendHook(input.text);
            else Debug.LogWarning("TODO: _onSendHook");
        }
        Close();
    }
}
