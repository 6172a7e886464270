/// <summary>
/// Shapes: Rect 2, Sector 3 and Circular 4; the values 0 and 1 are unnamed.
/// </summary>
public enum XingzhuangEnum : int
{
    Rect = 2,
    Sector = 3,
    Circular = 4,
}
