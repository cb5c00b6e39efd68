/*
 * A dialog whose only control is its Close button, which deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProfileMiniDialogView : MonoBehaviour {

    Button btnClose;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
