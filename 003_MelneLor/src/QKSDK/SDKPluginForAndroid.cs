/*
 * Bridges to a Java singleton fetched in the constructor by calling the static getInstance on a
 * Java class. Each method calls the Java method of the same name, except SendToPlugin, which calls
 * UnityMessage; when the Java object is null the calls do nothing and the string getters return
 * empty. The Java object is held in a static field, so constructing another instance replaces it.
 */
using UnityEngine;

namespace QKSDK {
    /// <summary>
    /// Android插件接口调用
    /// </summary>
    internal class SDKPluginForAndroid : ISDKPlugin {
        public SDKPluginForAndroid() {
            using (AndroidJavaClass jcs = new AndroidJavaClass("com.briritra.qksdk.QKSDK")) {
                mJavaObject = jcs.CallStatic<AndroidJavaObject>("getInstance");
            }
        }


        public override void RegPlugins() {
            if (null != mJavaObject) {
                mJavaObject.Call("RegPlugins");
            }
        }


        public override string GetPluginParam(string param) {
            string v = string.Empty;
            if (null != mJavaObject) {
                v = mJavaObject.Call<string>("GetPluginParam", param);
                Debug.LogFormat("GetPluginParam:{0}", v);
            }
            return v;
        }


        public override void SendToPlugin(string param) {
            if (null != mJavaObject) {
                mJavaObject.Call("UnityMessage", param);
            }
        }


        public override string GetSign(string signString) {
            if (null != mJavaObject) {
                return mJavaObject.Call<string>("GetSign", signString);
            }
            return string.Empty;
        }


        private static AndroidJavaObject mJavaObject = null;
    }
}
