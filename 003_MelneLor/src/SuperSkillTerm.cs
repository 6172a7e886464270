/// <summary>
/// None is 1, and BeiHou follows implicitly as 2.
/// </summary>
public enum SuperSkillTerm: int
{
    None = 1,
    BeiHou,
}
