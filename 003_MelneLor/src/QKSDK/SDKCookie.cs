/*
 * Stores string values in Unity PlayerPrefs, prefixing every key through NewKey so that, for
 * example, CurrAccount is saved as QKSDK_Cache_CurrAccount, apart from keys saved without that
 * prefix.
 */
using UnityEngine;

namespace QKSDK {
    /// <summary>
    /// SDK Cookie组件
    /// </summary>
    internal static class SDKCookie {
        public static void SetValue(string key, string v) {
            PlayerPrefs.SetString(NewKey(key), v);
        }


        public static bool ContainKey(string key) {
            return PlayerPrefs.HasKey(NewKey(key));
        }


        public static void Remove(string key) {
            PlayerPrefs.DeleteKey(NewKey(key));
        }


        public static string GetValue(string key) {
            return PlayerPrefs.GetString(NewKey(key));
        }


        private static string NewKey(string key) {
            return string.Format("QKSDK_Cache_{0}", key);
        }
    }
}
