/// <summary>
/// Guild-war state NavManager keeps.
/// </summary>
public enum EGW_State
{
    None
}
