using UnityEngine;
/// <summary>
/// 动画片段信息
/// </summary>
public class MFAClip
{
    /// <summary>
    /// 片段名
    /// </summary>
    public string clipName;
    /// <summary>
    /// 帧索引
    /// </summary>
    public int[] KeyFrameIndexs;
    /// <summary>
    /// 添加到动画播放的延迟
    /// </summary>
    public float frameDelay;
}
