/// <summary>
/// Effect state of a guild-war fort.
/// </summary>
public enum FortFxState
{
    refresh,
    blue,
    red,
    gray
}
