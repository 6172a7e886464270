/// <summary>
/// State of a battlefield's fight. The order matters: the fight runs from FightStart up to FightEnd,
/// manual skills need Shoudong or later but not yet Fight, and from 10 (FightEnd) on the fight is over
/// and its results follow.
/// </summary>
public enum FightST
{
    None = 0,
    StartDone = 1,
    FightStart = 2,
    Shoudong = 3,
    Charge = 4,
    Fight = 5,
    FightEnd = 10,
    FightWin = 11,
    FightLost = 12,
    Win = 13,
    Failure = 14,
    Retreat = 15,
}
