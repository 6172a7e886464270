/*
 * Acts as the SDK's Unity component and static facade. Awake sets up the adapter, plugins, stored
 * login, coroutine host, helpers and statistics in that order, and Start then calls the listener's
 * OnSDKInitFinished, so SetListener has to be called before Start to receive it. The static
 * properties expose shared state: game data that the listener refills on every read, ad and device
 * info cached on first read, and values kept in SDKCookie.
 */
using QKSDK;
using QKSDKUtils;
using UnityEngine;

namespace QKSDK {
    /// <summary>
    /// SDK实例
    /// </summary>
    public class SDKInstance : MonoBehaviour {
        private static AdInfo mAdInfo = null;

        private static int mMultPaymentLimit = 0;
        private static ISDKListener mListener = null;
        private static ISDKAdapter mAdapter = null;
        private static TerminalInfo mTerminal = null;
        private static QKSDKGameData mGameData = new QKSDKGameData();

        /// <summary>
        /// Returns the same shared object every time, after letting the listener fill it; with no
        /// listener its fields keep whatever was last filled.
        /// </summary>
        public static QKSDKGameData GameData {
            get {
                if (null != mListener) {
                    mListener.FillGameData(mGameData);
                }
                return mGameData;
            }
        }

        public static ISDKListener Listener {
            get {
                return mListener;
            }
        }

        public static ISDKAdapter Adapter {
            get {
                return mAdapter;
            }
        }

        public static ISDKAdapter SDKPlugin {
            get {
                return mAdapter;
            }
        }

        public static string CurrCacheAccount {
            get {
                return SDKConfig.CurrAccount;
            }
        }

        public static QKSDKUser CurrentUser {
            get {
                return SDKConfig.CurrUser;
            }
        }

        /// <summary>
        /// Parses the adapter's AdInfo JSON once and caches it with ChannelName set; with no
        /// adapter yet, each read returns a new empty AdInfo that is not cached.
        /// </summary>
        public static AdInfo CurrentAdInfo {
            get {
                if (null != mAdapter && null == mAdInfo) {
                    mAdInfo = JsonHelper.FromJson<AdInfo>(mAdapter.AdInfo);
                    mAdInfo.ChannelName = mAdapter.ChannelName;
                    return mAdInfo;
                }
                if (null != mAdInfo) {
                    return mAdInfo;
                }
                return new AdInfo();
            }
        }

        public static TerminalInfo Terminal {
            get {
                if (null == mTerminal) {
                    mTerminal = new TerminalInfo();
                    mTerminal.DeviceModel = SystemInfo.deviceModel;
                    mTerminal.DeviceName = SystemInfo.deviceName;
                    mTerminal.DeviceType = SystemInfo.deviceType.ToString();
                    mTerminal.OSMemorySize = SystemInfo.systemMemorySize.ToString();
                    mTerminal.OSName = SystemInfo.operatingSystem;
                    mTerminal.DeviceUniqueId = SystemInfo.deviceUniqueIdentifier;
                    mTerminal.GraphicsMemorySize = SystemInfo.graphicsMemorySize.ToString();
                }
                return mTerminal;
            }
        }

        public static string LastLoginUserId {
            get {
                return SDKCookie.GetValue("LastLoginUserId");
            }
        }

        public static string LastLoginZoneId {
            get {
                return SDKCookie.GetValue("LastLoginZoneId");
            }
            set {
                SDKCookie.SetValue("LastLoginZoneId", value);
            }
        }

        /// <summary>
        /// Reading GameData here triggers a listener refill. With a limit of 10, level 9 gives
        /// false and level 10 gives true; a limit of 0 or below always gives false.
        /// </summary>
        public static bool EnableMultPayment {
            get {
                if (mMultPaymentLimit <= 0) { return false; }
                if (GameData.Level < mMultPaymentLimit) { return false; }
                return true;
            }
        }


        // 监听外部回调
        public static void SetListener(ISDKListener listener) {
            mListener = listener;
        }


        public static void SetMultPaymentLimit(int v) {
            mMultPaymentLimit = v;
        }


        /// <summary>
        /// Depends on mAdapter, which Awake assigns.
        /// </summary>
        private void PluginMessage(string msg) {
            Debug.LogFormat("PluginMessage:{0}", msg);
            mAdapter.PluginMessage(msg);
        }


        private void Start() {
            if (null != mListener) {
                mListener.OnSDKInitFinished();
            }
        }

        /// <summary>
        /// mAdapter is set first because SDKStatHelper.Init reads Adapter.ChannelName through
        /// GatherData, and SDKCoroutine.AutoInit must come before SDKStatHelper.Init, which starts
        /// its send coroutine.
        /// </summary>
        void Awake() {
            mAdapter = new AdapterForAndroid();
            UnityPlugins.Init();
            mAdapter.RegPlugins();
            SDKConfig.AutoInit();
            SDKCoroutine.AutoInit(this);
            SDKCoroutine.AutoInit(this);
            UserHelper.AutoInit();
            PayHelper.AutoInit();
            SDKStatHelper.Init();
        }
    }
}
