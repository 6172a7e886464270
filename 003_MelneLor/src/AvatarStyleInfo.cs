/*
 * Reads a display style row and later turns its text parameter into numbers. The constructor keeps
 * Style and StyleParam as raw values. BuildLinks parses StyleParam into RGBAColor and Float1
 * according to Style. Default and unlisted styles leave both at 0.
 */
using System;
using System.Text;
using System.Globalization;

public class AvatarStyleInfo
{
    public enum StyleType
    {
        Default = 0,
        /// <summary>
        /// The hex digits are read as one unsigned 32-bit value.
        /// </summary>
        Color = 1,        // RGBAHex
        EdgeGlow = 2,    // RGBAHex;Float1

    }
    internal static short IID;
    internal static short IStyle;
    internal static short IStyleParam;

    public float Float1 = 0;
    public uint RGBAColor = 0;

    public readonly short ID;
    public readonly string StyleParam;
    public readonly StyleType Style;



    public AvatarStyleInfo(ITabReader reader, int row)
    {
        ID = reader.GetI16(IID, row);
        Style = (StyleType)reader.GetI16(IStyle, row);
        StyleParam = reader.GetS(IStyleParam, row);
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IStyle = reader.ColumnName2Index("Style");
        IStyleParam = reader.ColumnName2Index("StyleParam");
    }

    /// <summary>
    /// This must run after construction, because only here are RGBAColor and Float1 set from the
    /// parameter text.
    /// </summary>
    public void BuildLinks()
    {

        switch (Style)
        {
            case StyleType.Color:

                // For example, "FF8000FF" gives 0xFF8000FF. Text that is not valid hex throws, and
                // nothing here catches it.
                RGBAColor = uint.Parse(StyleParam, NumberStyles.HexNumber);

                break;
            case StyleType.EdgeGlow:
                // Expects "RRGGBBAA;value", so "00FF00FF;1.5" gives 0x00FF00FF and 1.5.
                // float.Parse uses the invariant culture. Parse errors are not caught here.
                var vs = StyleParam.Split(';');
                RGBAColor = uint.Parse(vs[0], NumberStyles.HexNumber);
                Float1 = float.Parse(vs[1], CultureInfo.InvariantCulture);
                break;
        }
    }
    /// <summary>
    /// Only the raw parameter text is appended, not the parsed colour or float.
    /// </summary>
    public System.Text.StringBuilder conStr()
    {
        System.Text.StringBuilder b = new System.Text.StringBuilder();
        b.Append(IID);
        b.Append(IStyle);
        b.Append(IStyleParam);
        b.Append(ID);
        b.Append(StyleParam);
        b.Append(Style);
        return b;
    }
}
