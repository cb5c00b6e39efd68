/*
 * Central client-side gateway for the game. It is one partial class spread over several files, and
 * the UI calls it for loading, main menu, lobby, table, profile and store requests. Init sets the
 * offline and debug flags and the API base URL from a RunningMode, then runs each part's _init
 * method to build callback actions and wire the Networking hooks, so Init has to run before any
 * request method. While connected and online, Update counts time and sends a heartbeat once 30
 * seconds pass without an ack. Connection timeout and disconnect from Networking are raised again
 * as this class's own events.
 */
using UnityEngine;
using SimpleJSON;

namespace Solvirex.Dalrarix.Networking
{
    public partial class GameCore : Singleton<GameCore>, ILoading, IMainMenu, IRoom, IIAP, ILobby, IProfile
    {
        bool mOfflineMode = false;
        bool mDebugMode = false;

        const string API_SERVER_FOR_PRODUCTION = "https://203.0.113.10:50020/v1";
        const string API_SERVER_FOR_REMOTE_SANDBOX = "https://203.0.113.20:50020/v1";
        const string API_SERVER_FOR_LOCAL_SANDBOX = "http://192.168.0.216:50020/v1";
        /// <summary>
        /// Base URL for HTTP calls and avatar links. Init sets it from the mode and then replaces
        /// it with the API_SERVER environment variable when that is set.
        /// </summary>
        string mAPIServer = API_SERVER_FOR_PRODUCTION;
        /// <summary>
        /// Game server host, taken from the agent list in _loadAgentIPs. LoadingLogin connects to
        /// it, so it stays unset until an online ServerStatusCheck succeeds.
        /// </summary>
        string ip;

        Networking mNetworking;

        /// <summary>
        /// Gates the heartbeat in Update. _onDisconnected clears it, and LoadingLogin sets it again
        /// right before connecting.
        /// </summary>
        bool isConnected = true;
        /// <summary>
        /// Seconds since the last heartbeat was sent, or since the last ack reset it.
        /// </summary>
        float heartbeatCount = 0;
        PlatformType mPlatformType;

        public GameCore()
        {
        }

        public void Init(RunningMode mode)
        {
            Input.gyro.enabled = false;
            // Offline is the only mode that turns OfflineMode on. Every mode except
            // ReleaseForAppStore leaves DebugMode on, so ReleaseForAppStore is the only mode with
            // both flags off.
            OfflineMode = mode == RunningMode.Offline;
            DebugMode = mode != RunningMode.ReleaseForAppStore;
            switch(mode)
            {
                case RunningMode.LocalSandboxServer:
                    mAPIServer = API_SERVER_FOR_LOCAL_SANDBOX;
                    break;
                case RunningMode.RemoteSandboxServer:
                    mAPIServer = API_SERVER_FOR_REMOTE_SANDBOX;
                    break;
                default:
                    mAPIServer = API_SERVER_FOR_PRODUCTION;
                    break;
            }
            // In every mode, a non-empty API_SERVER environment variable replaces whichever URL
            // the switch chose.
            string apiServer = System.Environment.GetEnvironmentVariable("API_SERVER");
            if (!string.IsNullOrEmpty(apiServer)) mAPIServer = apiServer;
            Debug.LogWarningFormat("{0} {1} GameCore Init running mode={2} platform={3}",
                Application.bundleIdentifier,
                Application.version,
                mode,
                Application.platform
                );
            _init_hardware_features();

            // Each part fills its callback fields and hooks here. The first use of net in
            // _initLoadingScene creates the Networking instance.
            _initLoadingScene();
            _initMainMenuScene();
            _initLobbyScene();
            _initRoomScene();
            _initProfileScene();
            _initIAP();

            _initConnectionEvents();

            RemoteController.Instance.Init();

			// Any heartbeat ack restarts the timer at zero, so a heartbeat goes out only after 30
			// seconds without an ack.
			gotHeartBeatAckAction = (object obj) => {
				heartbeatCount = 0;
			};
            // Only the store build runs the release check, and that check can quit the app.
            if(mode==RunningMode.ReleaseForAppStore)
            {
                releaseCheck();
            }
        }

        public bool OfflineMode
        {
            get
            {
                return mOfflineMode;
            }
            set
            {
                mOfflineMode = value;
            }
        }

        public bool DebugMode
        {
            get
            {
                return mDebugMode;
            }
            set
            {
                mDebugMode = value;
            }
        }
        public string APIServer
        {
            get
            {
                return mAPIServer;
            }
        }

        /// <summary>
        /// Created on first access and reused from then on.
        /// </summary>
        public Solvirex.Dalrarix.Networking.Networking net
        {
            get
            {
                if (mNetworking == null)
                {
                    mNetworking = new Solvirex.Dalrarix.Networking.Networking();
                }
                return mNetworking;
            }
        }

        void Errorf(string format, params object[] args)
        {
            Debug.LogErrorFormat(format, args);
        }
        void Error(string info)
        {
            Debug.LogError(info);
        }
        void TODO(string info)
        {
            Debug.LogWarningFormat("TODO: {0}", info);
        }
        void TODOF(string format, params object[] args)
        {
            Debug.LogErrorFormat(format, args);
        }
        void LOG(string info)
        {
            Debug.LogWarning(info);
        }
        void LOGF(string format, params object[] args)
        {
            Debug.LogFormat(format, args);
        }
        
        /// <summary>
        /// Unity per-frame callback. Time above 30 is carried over instead of dropped: at 30.02
        /// seconds a heartbeat is sent and the count drops to 0.02. Offline mode or a cleared
        /// isConnected stops the count entirely.
        /// </summary>
        void Update()
        {
            if (isConnected && !OfflineMode)
            {
                heartbeatCount += Time.deltaTime;
                if (heartbeatCount > 30)
                {
                    net.HeartBeatReq(gotHeartBeatAckAction);
                    heartbeatCount -= 30;
                }
            }
        }
        /// <summary>
        /// For ReleaseForAppStore, Init has already made DebugMode and OfflineMode false, so in
        /// practice only an API URL containing the local-network prefix tested here fails. Each
        /// failing condition is logged before the app quits.
        /// </summary>
        void releaseCheck()
        {
            bool ok = true;
            if(DebugMode)
            {
                Error("DEBUG_MODE enabled");
                ok = false;
            }
            if(OfflineMode)
            {
                Error("OfflineMOde enabled");
                ok = false;
            }
            if(APIServer.Contains("192.168"))
            {
                Error("APIServer set to local");
                ok = false;
            }
            if(!ok)
            {
                Error("Release check failed");
                Application.Quit();
            }
        }

        public void DisconnectFromServer()
        {
            NetProto.Singleton<NetProto.NetCore>.Instance.Close();
        }
        public event System.Action OnConnectionTimeout;
        public event System.Action OnDisconnected;
        /// <summary>
        /// Called once from Init. It forwards the two Networking connection events to this class's
        /// public events.
        /// </summary>
        void _initConnectionEvents()
        {
            net.OnConnectionTimeout += _onConnectionTimeout;
            net.OnDisconnected += _onDisconnected;
        }
        void _onConnectionTimeout()
        {
            if(OnConnectionTimeout!=null)
            {
                OnConnectionTimeout();
            }
        }
        /// <summary>
        /// isConnected is cleared before subscribers run, so the heartbeat stops even if a handler
        /// throws.
        /// </summary>
        void _onDisconnected()
        {
            isConnected = false;
            if(OnDisconnected!=null)
            {
                OnDisconnected();
            }
        }

        void _init_hardware_features()
        {
            Input.gyro.enabled = false;
        }

        public enum PlatformType
        {
            Phone,
            Tablet,
            TV
        }
        public PlatformType Platform
        {
            get
            {
                return mPlatformType;
            }
            set
            {
                mPlatformType = value;
            }
        }

        /// <summary>
        /// Read by Init to choose the server URL and the offline and debug flags.
        /// </summary>
        public enum RunningMode
        {
            Offline,
            LocalSandboxServer,
            RemoteSandboxServer,
            ProductionServer,
            ReleaseForAppStore
        }
    }
}
