using System;

/// <summary>
/// Marks how the Lua wrap of a class is made (WrapStyle); SData_MonsterData's wrap is written by hand.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ClassStyleAttribute : Attribute
{
    public readonly WrapStyle Style;

    public ClassStyleAttribute(WrapStyle style)
    {
        Style = style;
    }
}
