/// <summary>
/// Step of the game-server link (GameNetService.NetState).
/// </summary>
public enum GameNetState
{
    None,
    Linking,
    Checking,
    Working,
    Idleing,
}
