/// <summary>
/// Kind of hero.
/// </summary>
public enum HeroType
{
    Yong,
    Gong,
    Meng,
    Moushi,
}
