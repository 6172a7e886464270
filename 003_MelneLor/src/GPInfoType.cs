/// <summary>
/// Members as GPInfoTypeWrap registers them, in its order.
/// </summary>
public enum GPInfoType
{
    GPIT_Level,
    GPIT_Power,
    GPIT_Team_hp,
    GPIT_Fatigue
}
