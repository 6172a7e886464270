namespace MelneLor
{
    /// <summary>
    /// Basis of a unit's actor in the world (T92292).
    /// </summary>
    public enum T7236
    {
        FF438,
    }
}
