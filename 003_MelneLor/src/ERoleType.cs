/// <summary>
/// Members as ERoleTypeWrap registers them, in its order; ERT_Nothing, the untagged marker
/// DrawRoleMapPos starts with, comes after them.
/// </summary>
public enum ERoleType
{
    ERT_Self,
    ERT_RedT,
    ERT_BlueT,
    ERT_Banner,
    ERT_Box,
    ERT_Nothing
}
