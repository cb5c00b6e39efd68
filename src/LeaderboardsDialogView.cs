/*
 * Asks GameCore for the chips leaderboard on Open and fills the rows when the reply event comes;
 * that event is subscribed only while the dialog is enabled. The player's own row takes uid, name
 * and status from Settings, and rank, chips and offset from the reply. The other rows are reused:
 * all are hidden, then the first info.list.Length are filled from the list items.
 */
using UnityEngine;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;

/// <summary>
/// The richest players, one LeaderboardsItem per child of "List", and the player's own place.
/// </summary>
public class LeaderboardsDialogView : MonoBehaviour {

    Button btnClose;
    Transform list;
    /// <summary>
    /// The player's own row, kept apart from the list rows and refilled on each reply.
    /// </summary>
    LeaderboardsItem myItem;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        list = transform.Find("List");
        myItem = transform.Find("My Item").GetComponent<LeaderboardsItem>();
    }

    void OnEnable()
    {
        GameCore.Instance.MainMenuOnLeaderboardsByChipsSucceed += gotList;
    }

    void OnDisable()
    {
        GameCore.Instance.MainMenuOnLeaderboardsByChipsSucceed -= gotList;
    }

    public void Open()
    {
        gameObject.SetActive(true);
        GameCore.Instance.MainMenuLeaderboardsListByChipsReq();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void gotList(Proto.LeaderboardsByChipsInfo info)
    {
        myItem.InitMy(Settings.Uid, Settings.NickName, Settings.Status, info.myinfo.rank, info.myinfo.chips, info.myinfo.offset);
        for (int i = 0; i < list.childCount; ++i)
        {
            list.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < info.list.Length; ++i)
        {
            Transform row = list.GetChild(i);
            row.gameObject.SetActive(true);
            Proto.LeaderboardsByChipsItem p = info.list[i];
            row.GetComponent<LeaderboardsItem>().Init(p.rank, p.uid, p.name, p.status, p.chips, p.offset);
        }
    }
}
