/// <summary>
/// Kind of fight (names from FightTypeWrap).
/// </summary>
public enum FightType
{
    Tuiguan,
    BingTa,
    LianYing,
    Gonghui,
    Kuafu,
    Other,
}
