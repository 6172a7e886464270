/// <summary>
/// How a class's Lua wrap is made (ClassStyleAttribute).
/// </summary>
public enum WrapStyle
{
    Custom,
}
