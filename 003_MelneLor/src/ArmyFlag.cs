/// <summary>
/// Side of a unit in a fight: the attacker is the left side, the defender the right.
/// </summary>
public enum ArmyFlag
{
    None,
    Attacker,
    Defender,
    All,
}
