/*
 * Shows one friend request and answers it. Show stores the requester's uid and loads their avatar
 * from the API server. Accept or Reject sends that uid through GameCore, then closes the dialog,
 * which resets the uid to 0.
 */
using Solvirex.Dalrarix.Networking;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Another player asks to be friends: their avatar, Accept and Reject, answered through GameCore.
/// </summary>
public class FriendRequestDialogView : MonoBehaviour
{
    WebImage imgAvatar;
    uint uid = 0;

    void Awake()
    {
        imgAvatar = transform.Find("Avatar Image").GetComponent<WebImage>();
        transform.Find("Accept Button").GetComponent<Button>().onClick.AddListener(accept);
        transform.Find("Reject Button").GetComponent<Button>().onClick.AddListener(reject);
    }

    public void Show(uint uid)
    {
        this.uid = uid;
        gameObject.SetActive(true);
        // The avatar path ends with the viewing player's own Settings.Uid.
        imgAvatar.Load(GameCore.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + Settings.Uid);
    }

    public void Close()
    {
        uid = 0;
        gameObject.SetActive(false);
    }

    void accept()
    {
        GameCore.Instance.ProfileFriendRequestAccept(uid);
        Close();
    }

    void reject()
    {
        GameCore.Instance.ProfileFriendRequestReject(uid);
        Close();
    }
}
