/*
 * Shows a single text notice with a close button. Open fills in the text and makes the dialog
 * visible, and Close clears the text and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticeDialogView : MonoBehaviour {

    Button btnClose;
    Text txtContent;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener( Close );
        txtContent = transform.Find("Content BG/Content Text").GetComponent<Text>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Open(string s)
    {
        // Null or empty content returns early, so no empty notice is shown.
        if (string.IsNullOrEmpty(s))
        {
            return;
        }
        gameObject.SetActive(true);
        txtContent.text = s;
    }

    public void Close()
    {
        txtContent.text = string.Empty;
        gameObject.SetActive(false);
    }
}
