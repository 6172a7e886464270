/// <summary>
/// Icon of a skill effect.
/// </summary>
public enum XGICO
{
    NONE,
}
