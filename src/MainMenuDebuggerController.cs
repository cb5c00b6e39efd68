using UnityEngine;

/// <summary>
/// The main menu's Test button, shown only in offline mode, where MainMenuView also enables this.
/// Offline there is no login, so what the server sends after it is shown with sample values.
/// </summary>
public class MainMenuDebuggerController : MonoBehaviour {

    public void doTest()
    {
        if (!enabled) return;
        transform.Find("DailyLottery Dialog").GetComponent<DailyLotteryDialogView>().Open(1024, 10);
        GetComponent<MainMenuView>().SetInboxNewMessagesCount(5);
    }
}
