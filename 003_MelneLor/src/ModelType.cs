/// <summary>
/// 资源类型
/// </summary>
public enum ModelType : int
{			
    /// <summary>
    /// MT_None is 0; the remaining types run from 1 to 4.
    /// </summary>
    MT_None = 0,
    /// <summary>
    /// 换装资源
    /// </summary>
    MT_Show = 1,
    /// <summary>
    /// 模型资源
    /// </summary>
    MT_MoXing = 2,
    /// <summary>
    /// 坐骑
    /// </summary>
    MT_Horse = 3,
    /// <summary>
    /// 特效 
    /// </summary>
    MT_Fx = 4,
}
