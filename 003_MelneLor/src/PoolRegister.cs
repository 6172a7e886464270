using MelneLor;

/// <summary>
/// The pools of the drawn fight.
/// </summary>
public static class PoolRegister
{
    /// <summary>
    /// Before a fight is loaded again: the battlefield's audio pool is emptied and unused pooled
    /// resources are unloaded; the scene's stay.
    /// </summary>
    public static void UnloadExceptScene(AI_Battlefield battlefield)
    {
        battlefield.AudioPool.Reset();
        MemoryManage.ResourceGC();
    }
}
