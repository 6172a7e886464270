/// <summary>
/// State of a fighting unit.
/// </summary>
public enum HeroST
{
    None,
    Wait,
    Moveing,
    Fighting,
}
