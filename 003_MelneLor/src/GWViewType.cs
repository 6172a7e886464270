/// <summary>
/// Members as GWViewTypeWrap registers them, in its order.
/// </summary>
public enum GWViewType
{
    None,
    Hold,
    CampPlayer,
    AllCamp
}
