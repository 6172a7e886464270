using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Window manager: the registered windows (RegWnd), the live instances by name, and the
/// open/close/lost events.
/// </summary>
public class WndManage
{
    public delegate void Evt_WndDestroy(Wnd wnd);

    public static WndManage Single { get { return MonoEX.SingletonAuto<WndManage>.Single; } }

    /// <summary>
    /// Called with the Wnd whose instance was destroyed.
    /// </summary>
    public static readonly QKEvent OnLostInstance = new QKEvent();

    /// <summary>
    /// Called with the window name.
    /// </summary>
    public readonly QKEvent OnWndOpen = new QKEvent();
    public readonly QKEvent OnWndClose = new QKEvent();

    Dictionary<string, wndInfo> m_Infos = new Dictionary<string, wndInfo>();
    Dictionary<string, Wnd> m_Wnds = new Dictionary<string, Wnd>();
    HashSet<string> m_Loading = new HashSet<string>();

    /// <summary>
    /// True while a window is being loaded.
    /// </summary>
    public bool Doing { get { return m_Loading.Count > 0; } }

    /// <summary>
    /// dependPacks is a ';'-separated list; the first packet holds the window prefab named name.
    /// </summary>
    public void RegWnd(string name, string uiRootName, string dependPacks, int sort, int cacheTime, WndFadeMode fade, WndAnimationMode animaMode, int wndType, int closeType, int openSound, int closeSound)
    {
        wndInfo info = new wndInfo();
        info.name = name;
        info.UIRootName = uiRootName;
        info.dependPackets = new List<string>(dependPacks.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        info.sort = sort;
        info.cacheTime = cacheTime;
        info.fade = fade;
        info.animaMode = animaMode;
        info.m_wndType = wndType;
        info.m_closeType = closeType;
        info.m_openSound = openSound;
        info.m_closeSound = closeSound;
        m_Infos[name] = info;
    }

    public Wnd _GetWnd(string name)
    {
        Wnd wnd;
        return m_Wnds.TryGetValue(name, out wnd) ? wnd : null;
    }

    public bool IsShow(string name)
    {
        Wnd wnd = _GetWnd(name);
        return wnd != null && wnd.IsVisible;
    }

    public void AddWnd(Wnd wnd)
    {
        m_Wnds[wnd.Name] = wnd;
    }

    public void RemoveWnd(Wnd wnd)
    {
        if (_GetWnd(wnd.Name) == wnd) m_Wnds.Remove(wnd.Name);
    }

    /// <summary>
    /// Disposes every window instance that is not visible.
    /// </summary>
    public void DestroyHideWnds()
    {
        foreach (Wnd wnd in new List<Wnd>(m_Wnds.Values))
        {
            if (!wnd.IsVisible) wnd.Dispose();
        }
    }

    /// <summary>
    /// Coroutine: gives the window's instance to onDone, loading its packets and making it from its
    /// prefab under its UIRoot when it has none; null when the window is unknown or its prefab fails.
    /// </summary>
    public IEnumerator GetWnd(string name, Action<Wnd> onDone)
    {
        while (m_Loading.Contains(name)) yield return null;
        Wnd wnd = _GetWnd(name);
        wndInfo info;
        if (wnd == null && m_Infos.TryGetValue(name, out info))
        {
            m_Loading.Add(name);
            yield return info.LoadPackets();
            GameObject root = GameObject.Find(info.UIRootName);
            GameObject obj = GameObjectExtension.InstantiateFromPacket(info.dependPackets[0], name, root);
            if (obj != null)
            {
                obj.name = name;
                wnd = new Wnd(root, obj, info);
            }
            else
            {
                info.UnloadPackets();
            }
            m_Loading.Remove(name);
        }
        if (wnd == null) CLog.LogError("WndManage: no window " + name);
        onDone(wnd);
    }
}
