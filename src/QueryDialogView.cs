/*
 * Open sets the title and message before showing the dialog. onYes stays assigned across openings
 * until the caller replaces it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A question with a title: Yes closes the dialog and runs onYes, No only closes it.
/// </summary>
public class QueryDialogView : MonoBehaviour {

    public delegate void YesHook();
    /// <summary>
    /// A plain delegate field, so assigning it replaces any earlier hook.
    /// </summary>
    public YesHook onYes;

    Text txtTitle;
    Text txtMessage;
    Button btnYes;
    Button btnNo;

    void Awake()
    {
        txtTitle = transform.Find("Title Text").GetComponent<Text>();
        txtMessage = transform.Find("Message Text").GetComponent<Text>();
        btnYes = transform.Find("Yes Button").GetComponent<Button>();
        btnYes.onClick.AddListener(yes);
        btnNo = transform.Find("No Button").GetComponent<Button>();
        btnNo.onClick.AddListener(Close);
    }

    public void Open(string title, string msg)
    {
        txtTitle.text = title;
        txtMessage.text = msg;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void yes()
    {
        // The dialog closes first, so onYes can reopen it with new text.
        Close();
        if (onYes != null) onYes();
    }
}
