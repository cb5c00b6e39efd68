/*
 * Three lists share one panel, and show makes one of them visible before its request goes out.
 * Open and the Individual button show the player list, the Country button shows the country list,
 * and a country row shows the players list with that country's top players. Answers come through
 * GameCore events attached only while enabled; rows readies a list's prebuilt children, and
 * showPlayers or gotCountry fills them. A failure of any request writes to the error text, which
 * show clears.
 */
using UnityEngine;
using UnityEngine.UI;
using Solvirex.Dalrarix.Networking;

/// <summary>
/// The weekly tournament, by player and by country; a country's row opens its top players. Each
/// list shows as many of its children as there are entries.
/// </summary>
public class TournamentsDialogView : MonoBehaviour {

    Button btnClose;
    Button btnIndividual;
    Button btnCountry;
    Text txtRemaining;
    Text txtMyRank;
    Text txtError;
    Transform individualList;
    Transform countryList;
    Transform playersList;

    void Awake()
    {
        btnClose = transform.Find("Close Button").GetComponent<Button>();
        btnClose.onClick.AddListener(Close);
        btnIndividual = transform.Find("Individual Button").GetComponent<Button>();
        btnIndividual.onClick.AddListener(Open);
        btnCountry = transform.Find("Country Button").GetComponent<Button>();
        btnCountry.onClick.AddListener(openCountry);
        txtRemaining = transform.Find("Remaining Text").GetComponent<Text>();
        txtMyRank = transform.Find("MyRank Text").GetComponent<Text>();
        txtError = transform.Find("Error Text").GetComponent<Text>();
        individualList = transform.Find("Individual List");
        countryList = transform.Find("Country List");
        playersList = transform.Find("Players List");
    }

    void OnEnable()
    {
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed += gotIndividual;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed += onFailed;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed += gotCountry;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed += onFailed;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed += gotTopPlayers;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed += onFailed;
    }

    void OnDisable()
    {
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByIndividualSucceed -= gotIndividual;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByIndividualFailed -= onFailed;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountrySucceed -= gotCountry;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountryFailed -= onFailed;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersSucceed -= gotTopPlayers;
        GameCore.Instance.MainMenuOnLeaderboardsWeeklyTournamentByCountryTopPlayersFailed -= onFailed;
    }

    /// <summary>
    /// Opens on the list by player.
    /// </summary>
    public void Open()
    {
        // Activating first runs OnEnable, so the answer's handler is attached before the request.
        gameObject.SetActive(true);
        show(individualList);
        GameCore.Instance.MainMenuLeaderboardsWeeklyTournamentByIndividualReq();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void openCountry()
    {
        show(countryList);
        GameCore.Instance.MainMenuLeaderboardsWeeklyTournamentByCountryReq();
    }

    void show(Transform shown)
    {
        txtError.text = string.Empty;
        // shown should be one of the three lists; any other transform hides all three.
        individualList.gameObject.SetActive(shown == individualList);
        countryList.gameObject.SetActive(shown == countryList);
        playersList.gameObject.SetActive(shown == playersList);
    }

    /// <summary>
    /// Hides the rows, then returns the first n of them shown.
    /// </summary>
    static Transform[] rows(Transform list, int n)
    {
        // Every child is hidden first, so rows left over from a longer list vanish; for example,
        // 10 children and n = 3 leave children 0 to 2 active. n must not exceed childCount, since
        // GetChild throws past the last child.
        for (int i = 0; i < list.childCount; ++i)
        {
            list.GetChild(i).gameObject.SetActive(false);
        }
        Transform[] shown = new Transform[n];
        for (int i = 0; i < n; ++i)
        {
            shown[i] = list.GetChild(i);
            shown[i].gameObject.SetActive(true);
        }
        return shown;
    }

    void gotIndividual(Proto.LeaderboardsWeeklyTournamentByIndividualInfo info)
    {
        txtRemaining.text = info.RemainingTime;
        txtMyRank.text = info.myinfo.rank.ToString();
        showPlayers(individualList, info.list);
    }

    void gotTopPlayers(Proto.LeaderboardsWeeklyTournamentByIndividualInfo info)
    {
        // Top players use the individual answer's type but only its list; the remaining time and
        // my rank keep what the country answer set.
        showPlayers(playersList, info.list);
    }

    void showPlayers(Transform list, Proto.LeaderboardsWeeklyTournamentByIndividualItem[] players)
    {
        Transform[] shown = rows(list, players.Length);
        for (int i = 0; i < players.Length; ++i)
        {
            Proto.LeaderboardsWeeklyTournamentByIndividualItem p = players[i];
            // Row i shows players[i]; the rank is cast to int for Init.
            shown[i].GetComponent<LeaderboardsItem>().Init((int)p.rank, p.uid, p.name, p.status, p.won_chips, p.offset);
        }
    }

    void gotCountry(Proto.LeaderboardsWeeklyTournamentByCountryInfo info)
    {
        txtRemaining.text = info.RemainingTime;
        txtMyRank.text = info.myinfo.rank.ToString();
        Transform[] shown = rows(countryList, info.list.Length);
        for (int i = 0; i < info.list.Length; ++i)
        {
            // This local is made inside the loop body, so each row's click keeps its own country;
            // a lambda reading info.list[i] would use i after the loop ends, past the last entry.
            CountryCodeAlpha3 country = info.list[i].country;
            shown[i].Find("Rank Text").GetComponent<Text>().text = info.list[i].rank.ToString();
            shown[i].Find("Country Text").GetComponent<Text>().text = Locale.CountryNames[country];
            shown[i].Find("Chips Text").GetComponent<Text>().text = info.list[i].won_chips.ToString();
            Button btnPlayers = shown[i].GetComponent<Button>();
            // Clears the click of an earlier answer, so a row asks for one country only.
            btnPlayers.onClick.RemoveAllListeners();
            btnPlayers.onClick.AddListener(() =>
            {
                // Switches to the players list and clears the error before the request.
                show(playersList);
                GameCore.Instance.MainMenuLeaderboardsWeeklyTournamentByCountryTopPlayersReq(country);
            });
        }
    }

    void onFailed(Proto.ErrorInfo error)
    {
        // A failure of any of the three requests shows here, whichever list is visible.
        txtError.text = error.msg;
    }
}
