/*
 * Fills one leaderboard row with data. Awake hides the three cup icons and finds the avatar's
 * WebImage under this row. InitMy or Init then writes rank, name, status, offset and chips into
 * the UI and, outside offline mode, asks the avatar to load from the API server. The two init
 * methods do the same work and differ only in parameter order and rank type. LoadImg is a separate
 * coroutine that sets the player sprite from a downloaded texture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;
using Solvirex.Dalrarix;

public class LeaderboardsItem : MonoBehaviour
{
    public GameObject bgPlayer;
    public GameObject bgUsers;
    public Text rank;
    public GameObject cup1;
    public GameObject cup2;
    public GameObject cup3;
    public UnityEngine.UI.Image player;
    public Text name;
    public Text status;
    public GameObject upArrow;
    public GameObject downArrow;
    public Text offset;
    public GameObject star;
    public Text left;

    WebImage imgAvatar;

    void Awake()
    {
        cup1.SetActive(false);
        cup2.SetActive(false);
        cup3.SetActive(false);

        // The avatar is looked up by this fixed child path, so moving or renaming those children
        // in the prefab changes what is found here.
        imgAvatar = transform.Find("Avatar/Mask/Image").GetComponent<WebImage>();
        if (imgAvatar == null)
            Debug.LogWarning("imgAvatar == null");
    }


    public void InitMy(uint uid, string nickname, string status, uint rank, long chips, int offset)
    {
        // Ranks above 3 show the number and hide all cups, while ranks 1 to 3 hide the number and
        // show the one matching cup. A rank of 0 matches no case, so the number is hidden and the
        // cups keep whatever state they already had.
        if (rank > 3)
        {
            this.rank.gameObject.SetActive(true);
            this.rank.text = rank.ToString();
            cup1.SetActive(false);
            cup2.SetActive(false);
            cup3.SetActive(false);
        }
        else
        {
            this.rank.gameObject.SetActive(false);
            switch (rank)
            {
                case 1:
                    cup1.SetActive(true);
                    cup2.SetActive(false);
                    cup3.SetActive(false);
                    break;
                case 2:
                    cup1.SetActive(false);
                    cup2.SetActive(true);
                    cup3.SetActive(false);
                    break;
                case 3:
                    cup1.SetActive(false);
                    cup2.SetActive(false);
                    cup3.SetActive(true);
                    break;
            }
        }

        // The sign of offset picks the arrow. For example, 5 shows only the up arrow and "5", -3
        // shows only the down arrow and "-3", and 0 hides both arrows and the offset text.
        upArrow.SetActive(offset > 0);
        downArrow.SetActive(offset < 0);

        name.text = nickname;
        this.status.text = status;
        this.offset.text = offset.ToString();
        this.offset.gameObject.SetActive(offset != 0);

        if (!Singleton<GameCore>.Instance.OfflineMode)
        {
            // With uid 42 the URL is APIServer + "/profiles/42/avatar/s/" + Settings.Uid.
            imgAvatar.Load(Singleton<GameCore>.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + Settings.Uid);
        }

        left.text = chips.ToString();
    }

    /// <summary>
    /// Same steps as InitMy, but rank is signed, so a zero or negative rank hides the number and
    /// leaves the cups as they were.
    /// </summary>
    public void Init(int rank, uint uid, string name, string status, long chips, int offset)
    {
        if (rank > 3)
        {
            this.rank.gameObject.SetActive(true);
            this.rank.text = rank.ToString();
            cup1.SetActive(false);
            cup2.SetActive(false);
            cup3.SetActive(false);
        }
        else
        {
            this.rank.gameObject.SetActive(false);
            switch (rank)
            {
                case 1:
                    cup1.SetActive(true);
                    cup2.SetActive(false);
                    cup3.SetActive(false);
                    break;
                case 2:
                    cup1.SetActive(false);
                    cup2.SetActive(true);
                    cup3.SetActive(false);
                    break;
                case 3:
                    cup1.SetActive(false);
                    cup2.SetActive(false);
                    cup3.SetActive(true);
                    break;
            }
        }

        this.name.text = name;
        this.status.text = status;

        upArrow.SetActive(offset > 0);
        downArrow.SetActive(offset < 0);

        if (!Singleton<GameCore>.Instance.OfflineMode)
        {
            imgAvatar.Load(Singleton<GameCore>.Instance.APIServer + "/profiles/" + uid + "/avatar/s/" + Settings.Uid);
        }

        this.offset.text = offset.ToString();
        this.offset.gameObject.SetActive(offset != 0);

        left.text = chips.ToString();
    }

    IEnumerator LoadImg(string url)
    {
        // Runs as a coroutine started with StartCoroutine and waits here until the request
        // finishes. The sprite covers the whole texture, with its pivot at the bottom-left corner.
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone)
        {
            Texture2D texture = www.texture;
            player.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        }
        else
        {
            Debug.LogError("下载图片失败");
        }
    }
}
