/// <summary>
/// 同步包类型
/// </summary>
public enum SynPacketType : ushort
{
    /// <summary>
    /// Backed by ushort; SPT_MAX is 3 and counts the members before it.
    /// </summary>
    SPT_None = 0x0000,
    C_Move,
    S_Move,
    SPT_MAX,
}
