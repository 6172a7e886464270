/// <summary>
/// Members as ERoleTypeWrap registers them, in its order.
/// </summary>
public enum ERoleType
{
    ERT_Self,
    ERT_RedT,
    ERT_BlueT,
    ERT_Banner,
    ERT_Box
}
