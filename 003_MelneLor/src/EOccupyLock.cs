/// <summary>
/// Members as EOccupyLockWrap registers them, in its order.
/// </summary>
public enum EOccupyLock
{
    Lock,
    Blue,
    Red,
    Other
}
