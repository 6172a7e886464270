/// <summary>
/// Facing of a unit or a formation slot; read as a byte from the formation data.
/// </summary>
public enum AIDirection
{
    None,
    Up,
    Down,
    Left,
    Right,
    LeftUp,
    UpRight,
    RightDown,
    DownLeft,
    LeftUp30,
    RightUp30,
    RightDown30,
    LeftDown30,
    All,
}
