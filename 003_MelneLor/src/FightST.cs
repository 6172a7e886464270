/// <summary>
/// State of a battlefield's fight, from its start to its end.
/// </summary>
public enum FightST
{
    None,
    FightStart,
    StartDone,
    Fight,
    Charge,
    Shoudong,
    FightWin,
    Win,
    FightLost,
    Failure,
    Retreat,
    FightEnd,
}
