/*
 * Runs start-up before play. ServerStatusCheck fetches the game server address over HTTP from the
 * API server, and LoadingLogin then connects to that address with the login details. In offline
 * mode, both steps are replaced by a delayed or immediate success. Login outcomes arrive through
 * hooks set on Networking in _initLoadingScene. A successful login stores the uid and uuid, then
 * chains a daily lottery request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using NetProto;

namespace Solvirex.Dalrarix.Networking
{
    public partial class GameCore : Singleton<GameCore>, ILoading
    {
        public event System.Action LoadingOnLoadingStart;
        public event System.Action LoadingOnLoadingSucceed;
        public event System.Action<int, string> LoadingOnLoadingFailed;
        public event System.Action LoadingOnLoginSucceed;
        public event System.Action<int, string> LoadingOnLoginFailed;

        /// <summary>
        /// LoadingOnLoadingStart is raised before any check. With no network reachability, failure
        /// is raised at once with code 404 and no HTTP request is made.
        /// </summary>
        public void ServerStatusCheck()
        {
            if (LoadingOnLoadingStart != null) LoadingOnLoadingStart();
            if (OfflineMode) StartCoroutine(_simulate_server_check());
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    if (LoadingOnLoadingFailed != null) LoadingOnLoadingFailed(404, "No networking...");
                    else Error("LoadingOnLoadingFailed");
                }
                else StartCoroutine(_loadAgentIPs(APIServer));
            }
        }
        /// <summary>
        /// Needs ip from an earlier successful ServerStatusCheck. Settings.LoginMethod is saved
        /// first, even when the method turns out to be unknown and login fails.
        /// </summary>
        public void LoadingLogin(Proto.LoginMethods method)
        {
            Settings.LoginMethod = (int)method;
            if (OfflineMode)
            {
                if (LoadingOnLoginSucceed != null) LoadingOnLoginSucceed();
                else TODO("LoadingOnLoginSucceed");
            }
            else
            {
                NetProto.Proto.user_login_info info = new NetProto.Proto.user_login_info();
                switch (method)
                {
                    case Proto.LoginMethods.UUID:
                        // A device login with no stored uuid sends an empty username. Stored email
                        // and password are cleared, so a later EMAIL login would send none.
                        info.username = Settings.Uuid==null?string.Empty:Settings.Uuid;
                        info.password = string.Empty;
                        Settings.Email = null;
                        Settings.Password = null;
                        break;
                    case Proto.LoginMethods.EMAIL:
                        info.username = Settings.Email;
                        info.password = Settings.Password;
                        break;
                    default:
                        // An unknown method reports failure with code 404 and returns before
                        // connecting, so isConnected is left unchanged.
                        _loadingOnLoginFailed(404, "unknown login method");
                        return;
                }
                // user_lang, os_version, device_name and local_ip are fixed literals. Only the
                // package name, app version and device id are read from the runtime.
                info.login_method = Settings.LoginMethod;
                info.user_lang = "en_US";
                info.app_package_name = Application.bundleIdentifier;
                info.app_version = Application.version;
                info.os_version = "Android 6.0 Marshmallow";
                info.device_name = "iPhone 6sp Limited Edition";
                info.device_id = SystemInfo.deviceUniqueIdentifier;
                info.device_id_type = 3;
                info.local_ip = "1.2.3.4";
                // try to connect
                isConnected = true;
                // Nothing is returned from here. Networking later calls _loadingOnLoginSucceed or
                // _loadingOnLoginFailed through the hooks set in _initLoadingScene.
                net.Connect(ip, 50040, info);
            }
        }
        void _loadingOnLoginFailed(int err, string txt)
        {
            if (LoadingOnLoginFailed!=null) LoadingOnLoginFailed(err, txt);
            else TODO("LoadingOnLoginFailed");
        }
        /// <summary>
        /// The uid and uuid are stored even when nothing is subscribed. The daily lottery request
        /// is sent only when a login subscriber exists.
        /// </summary>
        void _loadingOnLoginSucceed(NetProto.Proto.user_snapshot info)
        {
            Settings.Uid = info.uid;
            Settings.Uuid = info.uuid;
            if (LoadingOnLoginSucceed!=null)
            {
                LoadingOnLoginSucceed();
                // daily lottery request, by the way
                mainmenuDailyLotteryReq();
            }
            else TODO("LoadingOnLoginSucceed");
        }

        IEnumerator _simulate_server_check()
        {
            yield return new WaitForSeconds(3);
            if (LoadingOnLoadingSucceed != null) LoadingOnLoadingSucceed();
            else Debug.LogError("LoadingOnLoadingSucceed == null");
        }


        /// <summary>
        /// Polls the request once per frame until it finishes. An HTTP error raises failure with
        /// code 404 and the error text. Result 0 with at least one server stores the first entry in
        /// ip and raises success. Result 0 with an empty list, or any result other than 0 or 1,
        /// raises no event, so the loading screen gets no outcome.
        /// </summary>
        IEnumerator _loadAgentIPs(string api_server)
        {
            string url = api_server + "/agent/ips";
            WWW w = new WWW(url);
            while(!w.isDone)
            {
                yield return new WaitForEndOfFrame();
            }
            if(w.error!=null)
            {
                Error(w.error);
                if(LoadingOnLoadingFailed!=null) LoadingOnLoadingFailed(404, w.error);
                else Error("LoadingOnLoadingFailed");
                w.Dispose();
                yield break;
            }
            JSONNode rep = JSON.Parse(w.text);
            // The request is disposed once its text is parsed. The error path disposes it
            // separately before yield break.
            w.Dispose();
            int ret = rep["result"].AsInt;
            switch(ret)
            {
                case 0:
                    JSONArray arr = rep["server"].AsArray;
                    if(arr.Count>0)
                    {
                        this.ip = (string)arr[0]; // only first one is useful
                        LOGF("ip={0}", ip);
                        if(LoadingOnLoadingSucceed!=null) LoadingOnLoadingSucceed();
                        else Error("LoadingOnLoadingSucceed");
                    }
                    break;
                case 1:
                    if(LoadingOnLoadingFailed!=null) LoadingOnLoadingFailed(404, "servers not ready");
                    else Error("LoadingOnLoadingFailed");
                    break;
            }
        }

        /// <summary>
        /// Wires the two login outcome hooks that LoadingLogin relies on.
        /// </summary>
        void _initLoadingScene()
        {
            net._afterLoginSucceedHook = _loadingOnLoginSucceed;
            net._afterLoginFailedHook = _loadingOnLoginFailed;
        }
    }
}
