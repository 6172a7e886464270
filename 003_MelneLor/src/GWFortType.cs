/// <summary>
/// Members as GWFortTypeWrap registers them, in its order.
/// </summary>
public enum GWFortType
{
    None,
    Fort,
    Lair,
    Delivery,
    Center,
    Flag,
    Box
}
