namespace MelneLor
{
    /// <summary>
    /// Basis of a unit's actor in the world (UnitShape).
    /// </summary>
    public enum T7236
    {
        FF438,
    }
}
