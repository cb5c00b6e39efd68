using UnityEngine;
using Solvirex.Dalrarix.Networking;

/// <summary>
/// A row of avatars of players online, one copy of item per uid, named by the uid.
/// </summary>
public class OnlineFriendsView : MonoBehaviour {

    public GameObject item;

    void Awake()
    {
        item.SetActive(false);
    }

    public void Add(uint[] uids)
    {
        foreach (uint uid in uids)
        {
            GameObject avatar = Instantiate(item);
            avatar.name = uid.ToString();
            avatar.transform.SetParent(transform);
            avatar.SetActive(true);
            avatar.GetComponent<WebImage>().Load(GameCore.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + uid);
        }
    }
}
