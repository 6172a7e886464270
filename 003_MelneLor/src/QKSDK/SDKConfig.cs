/*
 * Holds the SDK's server endpoints and the logged-in account. Each URL property formats the fixed
 * UserCenterDomain host into an http address with its own path on every read, so all endpoints
 * move together if that constant changes. The current account, password, source type and user
 * object sit in static fields; SetCurrUser and LoginOut change them and mirror the three strings
 * into SDKCookie, and AutoInit, called from SDKInstance.Awake, reads those strings back at
 * startup.
 */
using UnityEngine;
using QKSDKUtils;

namespace QKSDK {
    /// <summary>
    /// SDK配置
    /// </summary>
    internal static class SDKConfig {
        public const string UserCenterDomain = "account.example";
        /// <summary>
        /// The statistics host carries its own port and is read by SDKStatHelper when it builds
        /// each send URL, not by the properties below.
        /// </summary>
        public const string SDKStatDomain = "stats.example:9526";

        public static string LoginUrl { get { return string.Format("http://{0}/UserLogin", UserCenterDomain); } }
        public static string BindUrl { get { return string.Format("http://{0}/UserBind", UserCenterDomain); } }
        public static string PhoneBindUrl { get { return string.Format("http://{0}/UserBindPhone", UserCenterDomain); } }
        public static string RegistUrl { get { return string.Format("http://{0}/UserRegist", UserCenterDomain); } }
        public static string QuickRegistUrl { get { return string.Format("http://{0}/UserQuickRegist", UserCenterDomain); } }

        public static string CreatePayOrderUrl { get { return string.Format("http://{0}/UserCreatePayOrder", UserCenterDomain); } }
        public static string UserPayProveUrl { get { return string.Format("http://{0}/UserPayProve", UserCenterDomain); } }
        public static string UserCreateAliPayOrderForAppUrl { get { return string.Format("http://{0}/UserCreateAliPayOrderForApp", UserCenterDomain); } }
        public static string UserCreateWXPayOrderForAppUrl { get { return string.Format("http://{0}/UserCreateWXPayOrderForApp", UserCenterDomain); } }
        public static string UserCheckPayOrderUrl { get { return string.Format("http://{0}/UserCheckPayOrderState", UserCenterDomain); } }

        public static string UserGameData { get { return string.Format("http://{0}/UserGameData", UserCenterDomain); } }

        public static string AutoRegistLogin { get { return string.Format("http://{0}/UserAutoRegist", UserCenterDomain); } }

        public static string UserRetrievePasswordUrl { get { return string.Format("http://{0}/UserRetrievePassword", UserCenterDomain); } }

        public static string SendVerCodeToPhoneUrl { get { return string.Format("http://{0}/SendVerCodeToPhone", UserCenterDomain); } }

        public static string RealNameAuthenticationUrl { get { return string.Format("http://{0}/RealNameAuthentication", UserCenterDomain); } }

        public static string UserChangePasswordUrl { get { return string.Format("http://{0}/UserChangePassword", UserCenterDomain); } }

        public static string UserCustomLogicUrl { get { return string.Format("http://{0}/UserCustomLogic", UserCenterDomain); } }

        /// <summary>
        /// Fixed to Android whatever device the code runs on.
        /// </summary>
        public static string CurrPlatform { get { return "Android"; } }


        public static string CurrAccount { get { return mCurrAccount; } }
        public static string CurrPassword { get { return mCurrPassword; } }
        public static string CurrFromType { get { return mCurrFromType; } }
        public static QKSDKUser CurrUser { get { return mCurrUser; } }


        /// <summary>
        /// These start empty and stay so until AutoInit or SetCurrUser runs; PlayerPrefs.GetString
        /// returns an empty string for a key never set, so a first launch also leaves them empty.
        /// </summary>
        private static string mCurrFromType = string.Empty;
        private static string mCurrAccount = string.Empty;
        private static string mCurrPassword = string.Empty;
        private static QKSDKUser mCurrUser = null;

        /// <summary>
        /// Only the three strings are restored, so after a restart CurrAccount can be set while
        /// CurrUser stays null until SetCurrUser is called again.
        /// </summary>
        public static void AutoInit() {
            mCurrAccount = SDKCookie.GetValue("CurrAccount");
            mCurrPassword = SDKCookie.GetValue("CurrPassword");
            mCurrFromType = SDKCookie.GetValue("CurrFromType");
        }


        /// <summary>
        /// Clears memory and removes the stored keys; the LastLoginUserId and LastLoginZoneId
        /// values kept by SDKInstance are left alone.
        /// </summary>
        public static void LoginOut() {
            mCurrAccount = string.Empty;
            mCurrPassword = string.Empty;
            mCurrFromType = string.Empty;
            mCurrUser = null;
            SDKCookie.Remove("CurrAccount");
            SDKCookie.Remove("CurrPassword");
            SDKCookie.Remove("CurrFromType");
        }


        /// <summary>
        /// The user object is held only in memory; the other three values are also written to
        /// SDKCookie so AutoInit can restore them on the next launch.
        /// </summary>
        public static void SetCurrUser(string fromType, string account, string password, QKSDKUser user) {
            mCurrUser = user;
            mCurrAccount = account;
            mCurrPassword = password;
            mCurrFromType = fromType;
            SDKCookie.SetValue("CurrAccount", mCurrAccount);
            SDKCookie.SetValue("CurrPassword", mCurrPassword);
            SDKCookie.SetValue("CurrFromType", mCurrFromType);
        }
    }
}
