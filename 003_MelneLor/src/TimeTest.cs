/*
 * Logs the time between startup stages using one shared static timestamp. Each stage-start hook
 * resets mStartTime, and each later hook logs the time since the last reset and then resets it.
 * The hooks must therefore be called in their stage order.
 */
using System;
using UnityEngine;

internal static class TimeTest
{
    private static DateTime mStartTime = DateTime.Now;

    public static void OnOBBSenceAwake()
    {
        mStartTime = DateTime.Now;
        Debug.Log("OBBSenceAwake...");
    }

    public static void OnOBBSenceStart()
    {
        // Milliseconds gives only the 0–999 component of the span, so a 1250 ms gap logs as 250;
        // the Cost and InitCore/InitLoad lines use TotalMilliseconds.
        Debug.LogFormat("OBBSence Awake Delay： {0} Milliseconds", (DateTime.Now - mStartTime).Milliseconds);
        mStartTime = DateTime.Now;
    }
    public static void OnBootAwake()
    {
        // Measured from the reset in OnOBBSenceStart, so it covers the OBB scene's run until boot
        // wakes.
        Debug.LogFormat("OBBSence Cost： {0} Milliseconds", (DateTime.Now - mStartTime).TotalMilliseconds);
        mStartTime = DateTime.Now;
        Debug.Log("OnBootAwake... ");
    }

    public static void OnBootStart()
    {
        Debug.LogFormat("Boot Awake Delay： {0} Milliseconds", (DateTime.Now - mStartTime).Milliseconds);
        mStartTime = DateTime.Now;
    }

    public static void OnInitCoreStart()
    {
        mStartTime = DateTime.Now;
        Debug.Log("OnInitCoreStart...");
    }

    public static void OnInitCoreFinish()
    {
        Debug.LogFormat("InitCore Delay： {0} Milliseconds", (DateTime.Now - mStartTime).TotalMilliseconds);
        mStartTime = DateTime.Now;
    }

    public static void OnInitLoadStart()
    {
        mStartTime = DateTime.Now;
        Debug.Log("OnInitLoadStart...");
    }

    public static void OnInitLoadFinish()
    {
        Debug.LogFormat("InitLoad Delay： {0} Milliseconds", (DateTime.Now - mStartTime).TotalMilliseconds);
        mStartTime = DateTime.Now;
    }
}
