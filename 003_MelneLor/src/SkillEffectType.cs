/// <summary>
/// 技能效果类型
/// </summary>
public enum SkillEffectType: int
{
    /// <summary>
    /// Values 0 is unused; None is -1.
    /// </summary>
    None     = -1,
    Hit       = 1, // 伤害
    EditAttr  = 2,  // 属性段落
    State     = 3, // 状态
    Zhili     = 4, // 智力
    ZhiliEditAttr  = 5, // 智力属性段落
}
