/// <summary>
/// Time marks of a fight.
/// </summary>
public enum TimeStatus
{
    FightEnd,
}
