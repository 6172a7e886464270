/*
 * Forwards SDK calls from Unity to a Java-side singleton through Unity's Android JNI bridge, and
 * every call is skipped, or returns an empty string, when that object was not obtained.
 */
using System;
using UnityEngine;

namespace QKSDK
{
    class AdapterForAndroid : ISDKAdapter
    {
        /// <summary>
        /// The field is static, so every adapter shares one Java object, and each new adapter
        /// replaces it with the result of its own lookup.
        /// </summary>
        static AndroidJavaObject mJavaObject;
        public AdapterForAndroid()
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.briritra.qksdk.QKSDK"))
            {
                mJavaObject = cls_UnityPlayer.CallStatic<AndroidJavaObject>("getInstance");
            }
        }

        public override void RegPlugins()
        {
            if (mJavaObject != null)
            {
                mJavaObject.Call("RegPlugins");
            }
        }

        public override String GetPluginParam(string param)
        {
            String ret = String.Empty;
            if (mJavaObject != null)
            {
                ret = mJavaObject.Call<String>("GetPluginParam", param);
                // Logs each value returned by the plugin.
                Debug.LogFormat("GetPluginParam:{0}", ret);
            }
            return ret;
        }

        public override void SendToPlugin(string param)
        {
            if (mJavaObject != null)
            {
                mJavaObject.Call("UnityMessage", param);
            }
        }

        public override string GetSign(string signString)
        {
            if (mJavaObject != null)
            {
                return mJavaObject.Call<string>("GetSign", signString);
            }
            return string.Empty;
        }
    }
}
