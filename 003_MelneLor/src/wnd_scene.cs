/*
 * Registers "ui_scene" with WndManage when constructed and sets Single. CreateOverhead finds its
 * template by name, for example "overhead2" for style 2, then clones it beside itself and
 * activates the clone.
 */
using UnityEngine;

/// <summary>
/// The battle scene's window: holds the hidden overhead-panel templates ("overhead" + style) that
/// CreateOverhead clones beside themselves.
/// </summary>
public class wnd_scene : wnd_base
{
    public const string ResName = "ui_scene";
    public const string DependPacks = "rom_share";

    public wnd_scene() : base(ResName)
    {
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 900, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 1, 0, 0, 0);
        Single = this;
    }

    public static wnd_scene Single = null;

    protected override void OnNewInstance()
    {
    }

    protected override void OnLostInstance()
    {
    }

    public bool IsInitd
    {
        get { return m_instance != null; }
    }

    public GameObject CreateOverhead(short style)
    {
        GameObject pre = m_instance.FindWidget("overhead" + style);
        GameObject o = GameObjectExtension.InstantiateFromPreobj(pre, pre.transform.parent.gameObject);
        o.SetActive(true);
        return o;
    }
}
