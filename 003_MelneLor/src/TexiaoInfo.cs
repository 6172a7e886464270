/*
 * Builds one TexiaoInfo for each table row. FillFieldIndex stores each column's position in the
 * static I* fields that all rows share, and it must run before the constructor. The constructor
 * then reads the cells and converts their units, and conStr joins the converted values into one
 * string.
 */
using System;
using System.Text;

/// <summary>
/// One row of the Texiao table: a visual effect. TexiaoName is a '|'-separated list of bundle
/// names (the first is the prefab for a Lizi effect); times are milliseconds and offsets
/// hundredths in the table.
/// </summary>
public class TexiaoInfo
{
    internal static short IID;
    internal static short ITexiaoName;
    internal static short IZiyuanType;
    internal static short IAnimMode;
    internal static short IStartTime;
    internal static short ILiveTime;
    internal static short IOffSetX;
    internal static short IOffSetY;
    internal static short IOffSetZ;
    internal static short IOffSetXEnd;
    internal static short IOffSetYEnd;
    public readonly int ID;
    public readonly string[] TexiaoName;
    public readonly ZiyuanTypeEnum ZiyuanType;
    public readonly TexiaoAnimMode AnimMode;
    public readonly float StartTime;
    public readonly float LiveTime;
    public readonly float OffSetX;
    public readonly float OffSetY;
    public readonly float OffSetZ;
    public readonly float OffSetXEnd;
    public readonly float OffSetYEnd;

    public TexiaoInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        string names = reader.GetS(ITexiaoName, row);
        // An empty name cell gives a zero-length array, not null. "a|b" gives two names, and the
        // split keeps empty pieces, so "a||b" gives three names with an empty one in the middle.
        TexiaoName = string.IsNullOrEmpty(names) ? new string[0] : names.Split('|');
        ZiyuanType = (ZiyuanTypeEnum)reader.GetI16(IZiyuanType, row);
        AnimMode = (TexiaoAnimMode)reader.GetI16(IAnimMode, row);
        // Dividing by 1000f keeps fractions: 1500 ms becomes 1.5 seconds and 250 ms becomes 0.25.
        StartTime = reader.GetI32(IStartTime, row) / 1000f;
        LiveTime = reader.GetI32(ILiveTime, row) / 1000f;
        // Hundredths become units the same way: 250 gives 2.5 and -50 gives -0.5.
        OffSetX = reader.GetI32(IOffSetX, row) / 100f;
        OffSetY = reader.GetI32(IOffSetY, row) / 100f;
        OffSetZ = reader.GetI32(IOffSetZ, row) / 100f;
        OffSetXEnd = reader.GetI32(IOffSetXEnd, row) / 100f;
        OffSetYEnd = reader.GetI32(IOffSetYEnd, row) / 100f;
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        ITexiaoName = reader.ColumnName2Index("TexiaoName");
        IZiyuanType = reader.ColumnName2Index("ZiyuanType");
        IAnimMode = reader.ColumnName2Index("AnimMode");
        IStartTime = reader.ColumnName2Index("StartTime");
        ILiveTime = reader.ColumnName2Index("LiveTime");
        IOffSetX = reader.ColumnName2Index("OffSetX");
        IOffSetY = reader.ColumnName2Index("OffSetY");
        IOffSetZ = reader.ColumnName2Index("OffSetZ");
        IOffSetXEnd = reader.ColumnName2Index("OffSetXEnd");
        IOffSetYEnd = reader.ColumnName2Index("OffSetYEnd");
    }

    /// <summary>
    /// Appends the converted values, not the table's integers, with nothing between them. The names
    /// run together, the enums appear by member name, and a StartTime of 1.5 appears as 1.5.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(ID);
        Array.ForEach(TexiaoName, n => b.Append(n));
        b.Append(ZiyuanType);
        b.Append(AnimMode);
        b.Append(StartTime);
        b.Append(LiveTime);
        b.Append(OffSetX);
        b.Append(OffSetY);
        b.Append(OffSetZ);
        b.Append(OffSetXEnd);
        b.Append(OffSetYEnd);
        return b;
    }
}
