/*
 * Owns the hidden "hero" template in the burst window and clones it once for each hero shown. Each
 * clone's "burst" and "alpha" children get the hero's icon through UIHeroBanshen. The template
 * exists only between OnNewInstance and OnLostInstance, so callers should check IsInitd before
 * calling CreateHerobanshen.
 */
using UnityEngine;
using System;

internal class wnd_hbburst : wnd_base
{
    public const string ResName = "ui_hb_burst";
    public const string DependPacks = "rom_share";
    GameObject HeroPrefab;

    public wnd_hbburst() : base("ui_hb_burst")
    {
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 950, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 1, 0, 0, 0);
        Single = this;
    }

    public static wnd_hbburst Single = null;

    protected override void OnLostInstance()
    {
        HeroPrefab = null;
    }

    protected override void OnNewInstance()
    {
        HeroPrefab = m_instance.FindWidget("hero");
        HeroPrefab.SetActive(false);
    }

    public GameObject CreateHerobanshen(int heroID)
    {
        // The clone goes under the template's parent, and the template's local scale and rotation
        // are copied onto it. The clone stays hidden until the caller activates it, because the
        // template was deactivated.
        GameObject o = GameObjectExtension.InstantiateFromPreobj(HeroPrefab, HeroPrefab.transform.parent.gameObject);
        o.transform.localScale = HeroPrefab.transform.localScale;
        o.transform.localRotation = HeroPrefab.transform.localRotation;
        FillBanshen(o.transform.Find("burst").gameObject, heroID);
        FillBanshen(o.transform.Find("alpha").gameObject, heroID);
        return o;
    }

    void FillBanshen(GameObject obj, int heroID)
    {
        // AutoInstance is used on both children, so each ends up with a UIHeroBanshen component.
        UIHeroBanshen sh = obj.AutoInstance<UIHeroBanshen>();
        sh.SetIcon(heroID, false);
    }

    public bool IsInitd
    {
        get { return HeroPrefab != null; }
    }
}
