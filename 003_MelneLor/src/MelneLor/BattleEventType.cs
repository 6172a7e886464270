namespace MelneLor
{
    /// <summary>
    /// Kind of a BattleEvent: one value for each event class.
    /// </summary>
    public enum BattleEventType
    {
        F2410,
        F2428,
        F23C8,
        F2470,
        F101651B,
        F651B,
    }
}
