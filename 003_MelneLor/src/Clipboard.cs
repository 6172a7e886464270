/*
 * Reads and writes the Android system clipboard through Unity's Java bridge. Both methods look up
 * the CLIPBOARD_SERVICE name and Unity's current activity, then ask that activity for the
 * clipboard manager. GetText returns an empty string when the activity, manager or primary clip is
 * missing. SetText returns without effect in the first two cases.
 */
using System;
using UnityEngine;
public static class Clipboard
{
    public static string GetText()
    {
        AndroidJavaClass contextCls = new AndroidJavaClass("android.content.Context");
        string CLIPBOARD_SERVICE = contextCls.GetStatic<string>("CLIPBOARD_SERVICE");
        AndroidJavaClass unityCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObj = unityCls.GetStatic<AndroidJavaObject>("currentActivity");
        if (activityObj == null)
        {
            return string.Empty;
        }
        AndroidJavaObject clipboardMgr = activityObj.Call<AndroidJavaObject>("getSystemService", CLIPBOARD_SERVICE);
        if (clipboardMgr == null)
        {
            return string.Empty;
        }
        AndroidJavaObject primaryClip = clipboardMgr.Call<AndroidJavaObject>("getPrimaryClip");
        if (primaryClip == null)
        {
            return string.Empty;
        }
        // Only the first clip item is read. coerceToText converts items that are not plain text,
        // such as URIs, into text using the activity as context.
        AndroidJavaObject item = primaryClip.Call<AndroidJavaObject>("getItemAt", 0);
        AndroidJavaObject text = item.Call<AndroidJavaObject>("coerceToText", activityObj);
        string content = text.Call<string>("toString");
        return content;
    }

    public static void SetText(string str)
    {
        AndroidJavaClass contextCls = new AndroidJavaClass("android.content.Context");
        String CLIPBOARD_SERVICE = contextCls.GetStatic<string>("CLIPBOARD_SERVICE");
        AndroidJavaClass unityCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObj = unityCls.GetStatic<AndroidJavaObject>("currentActivity");
        if (activityObj == null)
        {
            return;
        }
        AndroidJavaObject clipboardMgr = activityObj.Call<AndroidJavaObject>("getSystemService", CLIPBOARD_SERVICE);
        if (clipboardMgr == null)
        {
            return;
        }
        AndroidJavaClass clipDataCls = new AndroidJavaClass("android.content.ClipData");
        // The string is wrapped in a new plain-text ClipData labelled "text", which replaces the
        // current primary clip.
        AndroidJavaObject primaryClip = clipDataCls.CallStatic<AndroidJavaObject>("newPlainText", "text", str);
        clipboardMgr.Call("setPrimaryClip", primaryClip);
    }
}
