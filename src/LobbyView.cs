/*
 * Start asks GameCore for the categories. onCategories fills category rows that already exist in
 * the scene and points each row's button at showCategory. showCategory hides every table row and
 * requests info for each of the category's table ids. Each info reply reveals and fills one row,
 * and its Join button sends a join request. A successful join loads Room. Failures of all three
 * requests show on the same error text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Solvirex.Dalrarix.Networking;

/// <summary>
/// The lobby: one button a category; a category lists its tables, and Join sits down to watch one.
/// </summary>
public class LobbyView : MonoBehaviour {
    Transform categories;
    Transform tables;
    Text txtError;
    Button btnBack;

    void Awake()
    {
        categories = transform.Find("Categories");
        tables = transform.Find("Tables");
        txtError = transform.Find("Error Text").GetComponent<Text>();
        btnBack = transform.Find("Back Button").GetComponent<Button>();
        btnBack.onClick.AddListener(back);
    }

    void Start()
    {
        GameCore.Instance.LobbyCategoriesReq();
    }

    void OnEnable()
    {
        GameCore.Instance.LobbyOnCategoriesSucceed += onCategories;
        GameCore.Instance.LobbyOnCategoriesFailed += onFailed;
        GameCore.Instance.LobbyOnTableInfoSucceed += onTableInfo;
        GameCore.Instance.LobbyOnTableInfoFailed += onFailed;
        GameCore.Instance.LobbyOnJoinTableSucceed += onJoinTable;
        GameCore.Instance.LobbyOnJoinTableFailed += onFailed;
    }

    void OnDisable()
    {
        GameCore.Instance.LobbyOnCategoriesSucceed -= onCategories;
        GameCore.Instance.LobbyOnCategoriesFailed -= onFailed;
        GameCore.Instance.LobbyOnTableInfoSucceed -= onTableInfo;
        GameCore.Instance.LobbyOnTableInfoFailed -= onFailed;
        GameCore.Instance.LobbyOnJoinTableSucceed -= onJoinTable;
        GameCore.Instance.LobbyOnJoinTableFailed -= onFailed;
    }

    void onCategories(Proto.LobbyCategoriesInfo info)
    {
        foreach (Proto.LobbyCategory category in info.Categories)
        {
            // Rows are looked up by name, not created, so a cid with no matching "Category <cid>"
            // child leaves row null and the next line throws.
            Transform row = categories.Find("Category " + category.cid);
            row.Find("Name Text").GetComponent<Text>().text = category.name;
            Button btnCategory = row.GetComponent<Button>();
            // The lambda captures this local, so each button opens its own category.
            Proto.LobbyCategory c = category;
            // A second categories reply rewires the same buttons, and clearing first stops one
            // click from requesting the tables twice.
            btnCategory.onClick.RemoveAllListeners();
            btnCategory.onClick.AddListener(() => showCategory(c));
        }
    }

    void showCategory(Proto.LobbyCategory category)
    {
        // Clears any error left by an earlier request.
        txtError.text = string.Empty;
        // Every table row starts hidden and reappears only when its info reply arrives, so a table
        // whose request fails stays hidden.
        for (int i = 0; i < tables.childCount; ++i)
        {
            tables.GetChild(i).gameObject.SetActive(false);
        }
        // A category with no table list requests nothing and leaves every row hidden.
        if (category.tables == null) return;
        foreach (uint tid in category.tables)
        {
            GameCore.Instance.LobbyTableInfoReq(tid);
        }
    }

    void onTableInfo(Proto.LobbyTable table)
    {
        // The same lookup rule applies: the reply's tid must match a "Table <tid>" child.
        Transform row = tables.Find("Table " + table.tid);
        row.gameObject.SetActive(true);
        row.Find("Blind Text").GetComponent<Text>().text = string.Format("Blind {0}", table.blind);
        row.Find("BuyIn Text").GetComponent<Text>().text = string.Format("Buy-in {0} - {1}", table.buyin_min, table.buyin_max);
        // For example, 3 seated players at a table of size 9 shows "3/9".
        row.Find("Players Text").GetComponent<Text>().text = string.Format("{0}/{1}", table.players.Length, table.size);
        Button btnJoin = row.Find("Join Button").GetComponent<Button>();
        uint tid = table.tid;
        // Rows are reused across categories, so the old Join listener is removed before the new
        // tid is bound.
        btnJoin.onClick.RemoveAllListeners();
        btnJoin.onClick.AddListener(() => GameCore.Instance.LobbyJoinTableReq(tid));
    }

    void onJoinTable(uint tid)
    {
        SceneManager.LoadScene("Room");
    }

    /// <summary>
    /// This handler is shared by the categories, table info and join failures, and the latest
    /// failure's message replaces the earlier one.
    /// </summary>
    void onFailed(Proto.ErrorInfo error)
    {
        txtError.text = error.msg;
    }

    void back()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
