using System.Collections;

/// <summary>
/// Base of the C# windows: Show gets the window's instance from WndManage (making it on the first
/// show, then OnNewInstance), shows it and calls OnShowfinish; OnLostInstance follows when the
/// instance is destroyed.
/// </summary>
public abstract class wnd_base
{
    protected string m_name;
    protected Wnd m_instance = null;
    protected bool m_isVisible = false;
    SharpEventCallback m_LostCallBack;

    public wnd_base(string name)
    {
        m_name = name;
        m_LostCallBack = new SharpEventCallback(OnWndLost);
        WndManage.OnLostInstance.AddCallback(m_LostCallBack);
    }

    public bool IsVisible { get { return m_isVisible; } }

    public Wnd Instance { get { return m_instance; } }

    public void Show()
    {
        Show(Wnd.DefaultDuration);
    }

    public void Show(float duration)
    {
        m_isVisible = true;
        GameCoroutine.StartCoroutine(coShow(duration));
    }

    IEnumerator coShow(float duration)
    {
        Wnd wnd = null;
        yield return WndManage.Single.GetWnd(m_name, w => wnd = w);
        if (wnd == null)
        {
            m_isVisible = false;
            yield break;
        }
        if (m_instance != wnd)
        {
            m_instance = wnd;
            OnNewInstance();
        }
        // Hidden again while it loaded.
        if (!m_isVisible) yield break;
        m_instance._Show(duration);
        OnShowfinish();
    }

    public void Hide(float duration = 0f)
    {
        m_isVisible = false;
        if (m_instance != null) m_instance.Hide(duration);
    }

    void OnWndLost(object param)
    {
        if (param == null || param != m_instance) return;
        m_instance = null;
        m_isVisible = false;
        OnLostInstance();
    }

    protected virtual void OnNewInstance()
    {
    }

    protected virtual void OnLostInstance()
    {
    }

    protected virtual void OnShowfinish()
    {
    }
}
