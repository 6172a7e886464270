/// <summary>
/// 模型类型
/// </summary>
public enum MoXingType : int
{			
    /// <summary>
    /// ZhuJue is 0 and is the default.
    /// </summary>
    ZhuJue,//主角
    Monster,//怪物
    Item,//物品
}
