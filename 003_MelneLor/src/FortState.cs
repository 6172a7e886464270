/// <summary>
/// A guild-war fort's state (GuildFort.FState).
/// </summary>
public enum FortState
{
    None
}
