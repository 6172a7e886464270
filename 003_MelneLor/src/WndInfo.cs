using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 窗口信息
/// </summary>
public class wndInfo
{
    /// <summary>
    /// 窗口预约名
    /// </summary>
    public string name;

    /// <summary>
    /// 窗口所在的UIRoot
    /// </summary>
    public string UIRootName;

    /// <summary>
    /// Null whenever no packs are loaded.
    /// </summary>
    protected PacketLoader mLoader = null;
    /// <summary>
    /// 所用到的包
    /// </summary>
    public List<string> dependPackets = null;

    /// <summary>
    /// 渐入渐出模式
    /// </summary>
    public WndFadeMode fade = WndFadeMode.None;

    /// <summary>
    /// 动画感觉方式
    /// </summary>
    public WndAnimationMode animaMode = WndAnimationMode.situ;

    /// <summary>
    /// 窗口排序值
    /// </summary>
    public int sort;


    /// <summary>
    /// 窗口显示类型
    /// </summary>
    public int m_wndType = 1;

    /// <summary>
    /// 窗口关闭类型
    /// </summary>
    public int m_closeType = 1;

    /// <summary>
    /// 是否可显示
    /// </summary>
    public bool isVisible;
    
    /// <summary>
    /// 渐出时暂时缓存时间
    /// </summary>
    public int cacheTime;
    /// <summary>
    /// 是否常驻内存，不会因为缓存到时间而自动释放
    /// </summary>
    public bool resident;

    /// <summary>
    /// 打开声音id
    /// </summary>
    public int m_openSound;

    /// <summary>
    /// 关闭声音id
    /// </summary>
    public int m_closeSound;


    /// <summary>
    /// Coroutine. It drops any previous loader first, then yields one frame at a time until the new
    /// one is Ready. It never ends if Ready stays false.
    /// </summary>
    public IEnumerator LoadPackets()
    {
        UnloadPackets();
        mLoader = PacketLoader.BuildLoader(PackType.Res, dependPackets, this);
        while (!mLoader.Ready)
        {
            yield return null;
        }
    }
    
    /// <summary>
    /// 卸载资源
    /// </summary>
    public void UnloadPackets()
    {
        if (mLoader != null)
        {
            mLoader.UnLoad();
            // Clearing the loader makes a second unload call do nothing.
            mLoader = null;
        }
    }
}
