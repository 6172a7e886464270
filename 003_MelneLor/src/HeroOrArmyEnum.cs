/// <summary>
/// Who a skill range picks: the hero, the soldiers, or both (names from HeroOrArmyEnumWrap).
/// </summary>
public enum HeroOrArmyEnum
{
    Hero,
    Soldiers,
    HeroAndSoldiers,
}
