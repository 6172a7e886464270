/// <summary>
/// Members as GWFInstStateWrap registers them, in its order.
/// </summary>
public enum GWFInstState
{
    None,
    Opening,
    PrepareWar,
    Fighting,
    Settlement,
    FightOver,
    Resetting,
    Closeing
}
