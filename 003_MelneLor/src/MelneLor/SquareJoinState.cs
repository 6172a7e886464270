namespace MelneLor
{
    /// <summary>
    /// State of an army square (ArmySquare.JoinState).
    /// </summary>
    public enum SquareJoinState
    {
        F9E15,
        F19E15,
        F29E15,
        F39E15,
        F49E15,
        F59E15,
        F69E15,
    }
}
