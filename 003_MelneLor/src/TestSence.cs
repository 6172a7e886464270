/*
 * Defines a window backed by the map_01 resource. On construction it registers itself with
 * WndManage and records itself in the static Single, so the most recently constructed instance is
 * the one Single refers to.
 */
using UnityEngine;
using System;

public class TestSence : wnd_base
{
    #region NeedUpdate
    public const string ResName = "map_01";
    /// <summary>
    /// This is a semicolon-separated list of packs that is passed to RegWnd alongside ResName.
    /// </summary>
    public const string DependPacks = "map_01;map_share";
    #endregion//

    #region 初始化
    public static TestSence Single = null;
    public TestSence()
        :base(ResName)
    {
        WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 9000, 15, WndFadeMode.Alpha, WndAnimationMode.situ, 1, 0, 0, 0);
        Single = this;
    }
    #endregion//

    #region 覆盖
    protected override void OnLostInstance()
    {
    }

    protected override void OnNewInstance()
    {
    }

    protected override void OnShowfinish()
    {
    }
    #endregion
}
