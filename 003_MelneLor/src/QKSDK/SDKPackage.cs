/*
 * Collects facts about the running Android package through raw JNI calls on Unity's current
 * activity: its package name, an MD5 of its first signature, its version name, its application
 * label and an MD5 of the bundled managed assembly. GetPackageInfo does the work once and keeps
 * the object in a static field; SDKStatHelper reads the name and version from it. Because the
 * object is stored before the try block, an exception stops filling at that step, and later calls
 * return the partly filled object without trying again.
 */
using UnityEngine;
using QKSDKUtils;
using System;

namespace QKSDK {
    /// <summary>
    /// 包体信息助手
    /// </summary>
    internal static class SDKPackage {
        private static QKSDKPackageInfo mPackageInfo = null;


        public static QKSDKPackageInfo GetPackageInfo() {
            if (null == mPackageInfo) {
                mPackageInfo = new QKSDKPackageInfo();
                try {
                    // 获取应用程序上下文
                    AndroidJNI.AttachCurrentThread();
                    AndroidJNIHelper.debug = true;

                    // UnityPlayer.currentActivity is the Activity hosting the game; it serves as
                    // the Context for every lookup that follows.
                    IntPtr unityPlayerClass = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
                    IntPtr currentActivityField = AndroidJNI.GetStaticFieldID(unityPlayerClass, "currentActivity", "Landroid/app/Activity;");
                    IntPtr activityObj = AndroidJNI.GetStaticObjectField(unityPlayerClass, currentActivityField);
                    // GetObjectClass on the activity yields its runtime class, through which
                    // getPackageName, getPackageManager, getApplicationInfo and getAssets are
                    // found.
                    IntPtr contextClass = AndroidJNI.GetObjectClass(activityObj);//android.content.Context

                    IntPtr getPackageNameMethod = AndroidJNI.GetMethodID(contextClass, "getPackageName", "()Ljava/lang/String;");
                    mPackageInfo.PackageName = AndroidJNI.CallStringMethod(activityObj, getPackageNameMethod, new jvalue[0]).Clone() as string;

                    IntPtr getPackageManagerMethod = AndroidJNI.GetMethodID(contextClass, "getPackageManager", "()Landroid/content/pm/PackageManager;");
                    IntPtr packageManagerObj = AndroidJNI.CallObjectMethod(activityObj, getPackageManagerMethod, new jvalue[0]);
                    IntPtr packManagerClass = AndroidJNI.GetObjectClass(packageManagerObj);

                    // 获取签名信息
                    IntPtr getPackageInfoMethod = AndroidJNI.GetMethodID(packManagerClass, "getPackageInfo", "(Ljava/lang/String;I)Landroid/content/pm/PackageInfo;");
                    IntPtr packageInfoObj = IntPtr.Zero;
                    // JNIParam turns the package name and flag into a JNI argument array and frees
                    // it when the using block ends, after the call has returned.
                    using (JNIParam v = new JNIParam(mPackageInfo.PackageName, 0x40)) {
                        packageInfoObj = AndroidJNI.CallObjectMethod(packageManagerObj, getPackageInfoMethod, v.JNIValueArray);
                    }
                    IntPtr signaturesClass = AndroidJNI.GetObjectClass(packageInfoObj);
                    IntPtr signaturesField = AndroidJNI.GetFieldID(signaturesClass, "signatures", "[Landroid/content/pm/Signature;");
                    IntPtr signaturesObj = AndroidJNI.GetObjectField(packageInfoObj, signaturesField);
                    // Only element 0 of the signatures array is read; its toCharsString text is
                    // what gets hashed.
                    IntPtr signatureObj = AndroidJNI.GetObjectArrayElement(signaturesObj, 0);
                    IntPtr signatureClass = AndroidJNI.GetObjectClass(signatureObj);
                    IntPtr toCharsStringMethod = AndroidJNI.GetMethodID(signatureClass, "toCharsString", "()Ljava/lang/String;");
                    string signature = AndroidJNI.CallStringMethod(signatureObj, toCharsStringMethod, new jvalue[0]);
                    mPackageInfo.PackageSign = signature.ToMd5String();

                    // 获取版本号
                    IntPtr packageInfoObj1 = IntPtr.Zero;
                    // A second getPackageInfo call, with flags 0, is made to read versionName.
                    using (JNIParam v = new JNIParam(mPackageInfo.PackageName, 0)) {
                        packageInfoObj1 = AndroidJNI.CallObjectMethod(packageManagerObj, getPackageInfoMethod, v.JNIValueArray);
                    }
                    IntPtr versionClass = AndroidJNI.GetObjectClass(packageInfoObj1);
                    IntPtr versionNameField = AndroidJNI.GetFieldID(versionClass, "versionName", "Ljava/lang/String;");
                    mPackageInfo.PackageVersion = AndroidJNI.GetStringField(packageInfoObj1, versionNameField);

                    // 应用名称
                    IntPtr getAppInfoMethod = AndroidJNI.GetMethodID(contextClass, "getApplicationInfo", "()Landroid/content/pm/ApplicationInfo;");
                    IntPtr appInfoObj = AndroidJNI.CallObjectMethod(activityObj, getAppInfoMethod, new jvalue[0]);

                    IntPtr getAppLabelMethod = AndroidJNI.GetMethodID(packManagerClass, "getApplicationLabel", "(Landroid/content/pm/ApplicationInfo;)Ljava/lang/CharSequence;");
                    // The ApplicationInfo reference is passed through the object slot l of a
                    // single jvalue.
                    IntPtr labelObj = AndroidJNI.CallObjectMethod(packageManagerObj, getAppLabelMethod, new jvalue[1] { new jvalue() { l = appInfoObj } });
                    IntPtr labelClass = AndroidJNI.GetObjectClass(labelObj);
                    IntPtr toStringMethod = AndroidJNI.GetMethodID(labelClass, "toString", "()Ljava/lang/String;");
                    mPackageInfo.ApplicationName = AndroidJNI.CallStringMethod(labelObj, toStringMethod, new jvalue[0]);


                    // 获取CSharpMd5
                    IntPtr getAssetMethod = AndroidJNI.GetMethodID(contextClass, "getAssets", "()Landroid/content/res/AssetManager;");
                    IntPtr assetManagerObj = AndroidJNI.CallObjectMethod(activityObj, getAssetMethod, new jvalue[0]);
                    IntPtr assetManagerClass = AndroidJNI.GetObjectClass(assetManagerObj);
                    IntPtr openMethod = AndroidJNI.GetMethodID(assetManagerClass, "open", "(Ljava/lang/String;)Ljava/io/InputStream;");
                    // The path is opened through the AssetManager, which looks it up among the
                    // APK's assets.
                    using (JNIParam v = new JNIParam("bin/Data/Managed/Assembly-CSharp.dll")) {
                        IntPtr inputStreamObj = AndroidJNI.CallObjectMethod(assetManagerObj, openMethod, v.JNIValueArray);

                        IntPtr inputStreamClass = AndroidJNI.GetObjectClass(inputStreamObj);
                        IntPtr readMethod = AndroidJNI.GetMethodID(inputStreamClass, "read", "([B)I");
                        IntPtr closeMethod = AndroidJNI.GetMethodID(inputStreamClass, "close", "()V");
                        IntPtr availableMethod = AndroidJNI.GetMethodID(inputStreamClass, "available", "()I");

                        // available() sets the buffer size and one read() call fills it; the hash
                        // is taken over the whole buffer of that length.
                        int length = AndroidJNI.CallIntMethod(inputStreamObj, availableMethod, new jvalue[0]);
                        IntPtr javaByteArray = AndroidJNI.NewByteArray(length);
                        int readLength = AndroidJNI.CallIntMethod(inputStreamObj, readMethod, new jvalue[1] { new jvalue() { l = javaByteArray } });
                        byte[] bytes = AndroidJNI.FromByteArray(javaByteArray);
                        // The Java array reference is deleted once FromByteArray has copied it
                        // into managed bytes.
                        AndroidJNI.DeleteLocalRef(javaByteArray);
                        AndroidJNI.CallVoidMethod(inputStreamObj, closeMethod, new jvalue[0]);

                        mPackageInfo.PackageMd5 = bytes.ToMd5String();
                    }
                } catch (Exception e) {
                    Debug.LogException(e);
                }
            }
            return mPackageInfo;
        }

        /// <summary>
        /// Wraps AndroidJNIHelper's argument array so it is released through Dispose; it keeps the
        /// source objects because DeleteJNIArgArray needs them together with the jvalue array.
        /// </summary>
        private class JNIParam : System.IDisposable {
            public JNIParam(params object[] obj) {
                mObjects = obj;
                mJNIValues = AndroidJNIHelper.CreateJNIArgArray(mObjects);
            }

            public jvalue[] JNIValueArray {
                get { return mJNIValues; }
            }

            public void Dispose() {
                AndroidJNIHelper.DeleteJNIArgArray(mObjects, mJNIValues);
            }

            private jvalue[] mJNIValues;
            private object[] mObjects;
        }
    }
}
