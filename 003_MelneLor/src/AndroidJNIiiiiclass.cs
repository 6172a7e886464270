/*
 * Reads the running Android app's package name and first signing signature through raw JNI calls,
 * and builds an MD5 string of that signature. JNIParam wraps the argument array that
 * AndroidJNIHelper creates from managed values, and frees it in Dispose. The numbered
 * GetPackageSign overloads expose single steps of that JNI sequence with caller-supplied handles.
 */
using UnityEngine;
using QKSDKUtils;
using System;

public class AndroidJNIiiiiclass : MonoBehaviour
{
    void Start()
    {
    }
    public class JNIParam : IDisposable
    {
        private object[] mObjects;
        private jvalue[] mJNIValues;
        /// <summary>
        /// The argument array is built once in the constructor. Both the managed objects and the
        /// jvalue array are kept, because DeleteJNIArgArray needs the pair to release the JNI
        /// references.
        /// </summary>
        public JNIParam(params object[] obj)
        {
            this.mObjects = obj;
            this.mJNIValues = AndroidJNIHelper.CreateJNIArgArray(mObjects);
        }
        public jvalue[] JNIValueArray
        {
            get
            {
                return this.mJNIValues;
            }
        }
        public void Dispose()
        {
            AndroidJNIHelper.DeleteJNIArgArray(this.mObjects, this.mJNIValues);
        }
    }

    /// <summary>
    /// Calls an object-returning Java method on obj and returns the raw JNI reference, without
    /// checking the result.
    /// </summary>
    public static IntPtr GetPackageSign(IntPtr obj, IntPtr methodID, jvalue[] args)
    {
        IntPtr ret = AndroidJNI.CallObjectMethod(obj, methodID, args);
        return ret;
    }
    /// <summary>
    /// Returns the jvalue array of a JNIParam that is never disposed, so the JNI arguments it holds
    /// are not released here.
    /// </summary>
    public static jvalue[] GetPackageSign2(string name, int num)
    {
        JNIParam content_param = new JNIParam(new object[] { name, num });
        jvalue[] a = content_param.JNIValueArray;
        return a;
    }

    public static IntPtr GetPackageSign3(IntPtr obj, IntPtr methodID, string name)
    {
        // Passes name with the fixed flag 64, the same pair that GetPackageSign hands to
        // getPackageInfo.
        JNIParam content_param = new JNIParam(new object[] { name, 64 });
        IntPtr result = AndroidJNI.CallObjectMethod(obj, methodID, content_param.JNIValueArray);
        return result;
    }
    //获取包签名
    public static string GetPackageSign()
    {
        string packageName = string.Empty;
        string packageSign = string.Empty;
        string packageMd5 = string.Empty;
        try
        {
            // The calling thread is attached to the Java VM before any lookup, so this can run off
            // the Unity main thread.
            AndroidJNI.AttachCurrentThread();
            // The current activity is read from the static currentActivity field on UnityPlayer.
            // Package name and PackageManager both come from that activity.
            IntPtr cls_UnityPlayer = AndroidJNI.FindClass("com/unity3d/player/UnityPlayer");
            IntPtr fid_Activity = AndroidJNI.GetStaticFieldID(cls_UnityPlayer, "currentActivity", "Landroid/app/Activity;");
            IntPtr obj_Activity = AndroidJNI.GetStaticObjectField(cls_UnityPlayer, fid_Activity);

            IntPtr class_Object = AndroidJNI.GetObjectClass(obj_Activity);
            IntPtr methodID_Object = AndroidJNI.GetMethodID(class_Object, "getPackageName", "()Ljava/lang/String;");

            packageName = AndroidJNI.CallStringMethod(obj_Activity, methodID_Object, new jvalue[] { }).Clone() as string;
            IntPtr methodID_PM = AndroidJNI.GetMethodID(class_Object, "getPackageManager", "()Landroid/content/pm/PackageManager;");
            IntPtr obj_pm = AndroidJNI.CallObjectMethod(obj_Activity, methodID_PM, new jvalue[] { });

            IntPtr cls_PackageManager = AndroidJNI.GetObjectClass(obj_pm);
            IntPtr mth_getPackageInfo = AndroidJNI.GetMethodID(cls_PackageManager, "getPackageInfo", "(Ljava/lang/String;I)Landroid/content/pm/PackageInfo;");
          
            IntPtr result = IntPtr.Zero;
            // The using block disposes the JNI argument array right after getPackageInfo returns,
            // whether or not the call succeeds.
            using (JNIParam content_param = new JNIParam(packageName, 64))
            {
                result = AndroidJNI.CallObjectMethod(obj_pm, mth_getPackageInfo, content_param.JNIValueArray);
            }
            IntPtr cls_PackageInfo = AndroidJNI.GetObjectClass(result);
            IntPtr fid_Signatures = AndroidJNI.GetFieldID(cls_PackageInfo, "signatures", "[Landroid/content/pm/Signature;");
            IntPtr obj_Signatures = AndroidJNI.GetObjectField(result, fid_Signatures);
            // Only element 0 of the signatures array is read. An app with more signatures reports
            // only its first.
            IntPtr obj_Signature = AndroidJNI.GetObjectArrayElement(obj_Signatures, 0);
            IntPtr cls_Signature = AndroidJNI.GetObjectClass(obj_Signature);

            IntPtr tc = AndroidJNI.GetMethodID(cls_Signature, "toCharsString", "()Ljava/lang/String;");
            packageSign = AndroidJNI.CallStringMethod(obj_Signature, tc, new jvalue[] { });
            packageMd5 = CConvert.ToMd5String(packageSign);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        // Each step writes its string before the next begins, so a failure midway still returns
        // what was collected. For example, losing the signature gives the package name followed by
        // two empty fields.
        return packageName + "," + packageSign + "," + packageMd5;
    }


}
