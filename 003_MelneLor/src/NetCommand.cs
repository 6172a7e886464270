using QKSDKUtils;

/// <summary>
/// Commands the game link raises on the QKCommand bus.
/// </summary>
public class NetCommand
{
    public static QKCommand ServerLinkReady = new QKCommand("ServerLinkReady");
    public static QKCommand ServerLinkError = new QKCommand("ServerLinkError");
}
