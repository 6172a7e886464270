/// <summary>
/// 飘血类型
/// </summary>
public enum PiaoXueType : int
{
    /// <summary>
    /// 无
    /// </summary>
    None = 0,
    /// <summary>
    /// 普通
    /// </summary>
    Putong = 1,
    /// <summary>
    /// 华丽
    /// </summary>
    Huali = 2,
}
