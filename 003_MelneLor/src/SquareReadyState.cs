/// <summary>
/// Whether an army square has joined the field (ArmyFunc.SquareRealJoin) or still waits.
/// </summary>
public enum SquareReadyState
{
    None,
    Joined,
}
