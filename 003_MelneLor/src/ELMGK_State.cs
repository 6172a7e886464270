/// <summary>
/// Stage state a lesson waits on.
/// </summary>
public enum ELMGK_State
{
    ELMGK_None,
    ELMGK_NoPer
}
