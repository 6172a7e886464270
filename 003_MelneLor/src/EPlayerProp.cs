/// <summary>
/// A guild-war player's property that a ClsProp changes.
/// </summary>
public enum EPlayerProp
{
    None
}
