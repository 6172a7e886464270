using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One live window: the object made from its prefab under its UIRoot, with the wndInfo it was
/// registered with. WndManage keeps it by name from construction until Dispose.
/// </summary>
public partial class Wnd : IDisposable
{
    public const float DefaultDuration = 0.5f;

    GameObject m_obj;
    wndInfo m_info;
    bool m_isVisible = false;
    bool m_isNewInstance = true;
    int m_hideVersion = 0;

    /// <summary>
    /// How many times the window has been shown.
    /// </summary>
    public int showCount = 0;

    public Wnd(GameObject root, GameObject obj, wndInfo info)
    {
        m_obj = obj;
        m_info = info;
        m_obj.SetActive(false);
        WndManage.Single.AddWnd(this);
    }

    public string Name { get { return m_info.name; } }

    public wndInfo Info { get { return m_info; } }

    public bool Valid { get { return m_obj != null; } }

    /// <summary>
    /// True until the first show of this instance.
    /// </summary>
    public bool IsNewInstance { get { return m_isNewInstance; } }

    public bool IsVisible { get { return m_isVisible; } }

    public GameObject GetGameObject()
    {
        return m_obj;
    }

    public GameObject FindWidget(string name)
    {
        Transform t = GameObjectExtension.FindChild(m_obj, name);
        return t == null ? null : t.gameObject;
    }

    public GameObject FindWidgetSeq(string name)
    {
        Transform t = GameObjectExtension.FindChildSeq(m_obj, name);
        return t == null ? null : t.gameObject;
    }

    public void SetPanelAlpha(float alpha)
    {
        UIPanel panel = m_obj.GetComponent<UIPanel>();
        if (panel != null) panel.alpha = alpha;
    }

    public void _Show(float duration)
    {
        if (m_obj == null) return;
        m_hideVersion++;
        bool wasVisible = m_isVisible;
        m_isVisible = true;
        m_obj.SetActive(true);
        if (!wasVisible)
        {
            showCount++;
            Fade(0f, 1f, duration);
            if (m_info.fade == WndFadeMode.Scale || m_info.fade == WndFadeMode.ScaleAlpha)
            {
                WndScaleTest scale = m_obj.AutoInstance<WndScaleTest>();
                scale.FadeTime = duration;
                scale.DoTest();
            }
            WndManage.Single.OnWndOpen.Call(Name);
        }
        m_isNewInstance = false;
    }

    /// <summary>
    /// Fades out over duration, then deactivates. A hidden window that is not resident is disposed
    /// after its cacheTime seconds unless it is shown again first.
    /// </summary>
    public void Hide(float duration)
    {
        if (!m_isVisible || m_obj == null) return;
        m_isVisible = false;
        Fade(1f, 0f, duration);
        WndManage.Single.OnWndClose.Call(Name);
        GameCoroutine.StartCoroutine(coHide(++m_hideVersion, duration));
    }

    IEnumerator coHide(int version, float duration)
    {
        if (duration > 0) yield return new WaitForSeconds(duration);
        if (version != m_hideVersion || m_obj == null) yield break;
        m_obj.SetActive(false);
        if (m_info.resident) yield break;
        yield return new WaitForSeconds(m_info.cacheTime);
        if (version == m_hideVersion) Dispose();
    }

    void Fade(float from, float to, float duration)
    {
        if (m_info.fade != WndFadeMode.Alpha && m_info.fade != WndFadeMode.ScaleAlpha) return;
        if (m_obj.GetComponent<UIPanel>() == null) return;
        TweenAlpha ta = m_obj.AutoInstance<TweenAlpha>();
        ta.from = from;
        ta.to = to;
        ta.duration = duration;
        ta.style = UITweener.Style.Once;
        ta.ResetToBeginning();
        ta.PlayForward();
        if (duration <= 0) SetPanelAlpha(to);
    }

    public void Dispose()
    {
        if (m_obj == null) return;
        m_hideVersion++;
        m_isVisible = false;
        GameObject.Destroy(m_obj);
        m_obj = null;
        m_info.UnloadPackets();
        WndManage.Single.RemoveWnd(this);
        WndManage.OnLostInstance.Call(this);
    }
}
