/// <summary>
/// Members as GWSpeedUpTypeWrap registers them, in its order.
/// </summary>
public enum GWSpeedUpType
{
    None,
    Hold,
    CampPlayer,
    AllCamp
}
