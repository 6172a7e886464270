/*
 * Offers a key-value store that delegates each call to SDKCookie, so values end up in PlayerPrefs
 * under the same QKSDK_Cache_ prefix; Remove and AddValue return true in every case.
 */
using UnityEngine;
using System.Security.Cryptography;

namespace QKSDK {
    /// <summary>
    /// KeyChain数据存储
    /// </summary>
    internal static class SDKKeyChain {
        public static bool Contain(string key) {
            return SDKCookie.ContainKey(key);
        }


        public static bool Remove(string key) {
            SDKCookie.Remove(key);
            return true;
        }


        public static bool AddValue(string key, string value) {
            SDKCookie.SetValue(key, value);
            return true;
        }


        public static string GetValue(string key) {
            return SDKCookie.GetValue(key);
        }
    }
}
