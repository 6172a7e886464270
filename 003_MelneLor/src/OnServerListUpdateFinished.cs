/// <summary>
/// Callback that is told whether the server list update succeeded; it returns a bool.
/// </summary>
public delegate bool OnServerListUpdateFinished(bool success);
