/// <summary>
/// How a unit picks its way to the enemy, by kind of hero (EquipSkillHelper.GetDirectionGuideScheme).
/// </summary>
public enum DirectionGuideSchemeType
{
    MengJiang,
    GongJiang,
    YongJiang,
}
