/// <summary>
/// Side holding a guild-war place (ClassCfg.GetCamp).
/// </summary>
public enum EOccupyState
{
    Blue,
    Red,
    Other,
}
