/// <summary>
/// Platform the client is built for (ClassCfg.Platform).
/// </summary>
public enum EPlatform
{
    PC,
    Android,
    IOS,
}
