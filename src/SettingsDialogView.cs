/*
 * A dialog shown and hidden by its object's active state, with Close as its only control.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsDialogView : MonoBehaviour {

    Button btnClose;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
