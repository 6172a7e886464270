/*
 * Builds the jvalue argument array that AndroidJNI calls need from any managed values, and keeps
 * the source objects so Dispose can hand both back to DeleteJNIArgArray. Dispose should run only
 * after the last use of JNIValueArray, because DeleteJNIArgArray releases what CreateJNIArgArray
 * made.
 */
using System;
using UnityEngine;

public class LuaJNIParam : IDisposable
{
    private jvalue[] mJNIValues = null;

    private object[] mObjects = null;

    public LuaJNIParam(params object[] obj)
    {
        mObjects = obj;
        
        mJNIValues = AndroidJNIHelper.CreateJNIArgArray(mObjects);

        if (mJNIValues != null)
        {
            for (int i = 0; i < mJNIValues.Length; i++)
            {
                // Logs every union field of each jvalue, one line per argument.
                Debug.LogFormat("JNIValueArray6666666666666666666666-------------" + mJNIValues[i].z + " " + mJNIValues[i].b + " " + mJNIValues[i].c + " " + mJNIValues[i].s + " " + mJNIValues[i].i + " " + mJNIValues[i].j
                    + " " + mJNIValues[i].f + " " + mJNIValues[i].d + " " + mJNIValues[i].l);
            }
        }
    }

    public jvalue[] JNIValueArray
    {
        get
        {
            return mJNIValues;
        }
    }

    public void Dispose()
    {
        AndroidJNIHelper.DeleteJNIArgArray(mObjects, mJNIValues);
    }
}
