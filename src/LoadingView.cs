/*
 * Runs startup as a chain of GameCore events. Start puts GameCore into the mode set on this
 * component and asks for a server check. When the check succeeds, onLoadingSucceed starts the
 * login, and a successful login loads the MainMenu scene. Loading failures and login failures go
 * to the same onFailed handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Solvirex.Dalrarix.Networking;

/// <summary>
/// The first scene: starts GameCore in its running mode, checks the servers, logs in, and opens the
/// main menu. Progress and failures show on the status label.
/// </summary>
public class LoadingView : MonoBehaviour {
    /// <summary>
    /// Set on the component in the inspector; Offline is used if nothing else is chosen.
    /// </summary>
    public GameCore.RunningMode mode = GameCore.RunningMode.Offline;

    Text txtStatus;

    void Awake()
    {
        // The status label is found by its child name, so a missing "Status Text" child throws
        // here.
        txtStatus = transform.Find("Status Text").GetComponent<Text>();
    }

    void Start()
    {
        // The mode must be given to GameCore before the server check is requested.
        GameCore.Instance.Init(mode);
        GameCore.Instance.ServerStatusCheck();
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so these handlers are in place before ServerStatusCheck can
        // raise any of these events.
        GameCore.Instance.LoadingOnLoadingStart += onLoadingStart;
        GameCore.Instance.LoadingOnLoadingSucceed += onLoadingSucceed;
        GameCore.Instance.LoadingOnLoadingFailed += onFailed;
        GameCore.Instance.LoadingOnLoginSucceed += onLoginSucceed;
        GameCore.Instance.LoadingOnLoginFailed += onFailed;
        GameCore.Instance.OnConnectionTimeout += onConnectionTimeout;
    }

    void OnDisable()
    {
        // Removes exactly the handlers added in OnEnable, so GameCore stops calling into this
        // object once it is disabled or destroyed.
        GameCore.Instance.LoadingOnLoadingStart -= onLoadingStart;
        GameCore.Instance.LoadingOnLoadingSucceed -= onLoadingSucceed;
        GameCore.Instance.LoadingOnLoadingFailed -= onFailed;
        GameCore.Instance.LoadingOnLoginSucceed -= onLoginSucceed;
        GameCore.Instance.LoadingOnLoginFailed -= onFailed;
        GameCore.Instance.OnConnectionTimeout -= onConnectionTimeout;
    }

    void onLoadingStart()
    {
        txtStatus.text = "Checking servers...";
    }

    void onLoadingSucceed()
    {
        txtStatus.text = "Logging in...";
        // A null or empty saved email logs in by UUID; any other value logs in by EMAIL.
        GameCore.Instance.LoadingLogin(string.IsNullOrEmpty(Settings.Email) ? Proto.LoginMethods.UUID : Proto.LoginMethods.EMAIL);
    }

    void onLoginSucceed()
    {
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// For example, err 3 with msg "No account" shows "No account (3)".
    /// </summary>
    void onFailed(int err, string msg)
    {
        txtStatus.text = string.Format("{0} ({1})", msg, err);
    }

    void onConnectionTimeout()
    {
        txtStatus.text = "Unable to connect to the game server.";
    }
}
