/// <summary>
/// Locks input while the game waits on its server: Show(true) takes a lock, Show(false) releases one,
/// Reset releases all. The screen is locked while any lock is held.
/// </summary>
public static class NetLockScreen
{
    private static int mLocks = 0;

    public static void Show(bool show)
    {
        if (show) mLocks++;
        else if (mLocks > 0) mLocks--;
    }

    public static void Reset()
    {
        mLocks = 0;
    }
}
