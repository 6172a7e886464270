using System;
using System.Globalization;
using System.Text;

/// <summary>
/// One row of the GrowWithLv table: a value for each level, from level 1, as a ';'-separated list
/// in column xs (e.g. "1;1.5;2").
/// </summary>
public class GrowWithLvInfo
{
    internal static short IID;
    internal static short Ixs;
    public readonly int ID;
    public readonly float[] xs;

    public GrowWithLvInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        string s = reader.GetS(Ixs, row);
        xs = string.IsNullOrEmpty(s) ? new float[0] : Array.ConvertAll(s.Split(';'), v => float.Parse(v, CultureInfo.InvariantCulture));
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        Ixs = reader.ColumnName2Index("xs");
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(ID);
        Array.ForEach(xs, v => b.Append(v));
        return b;
    }
}
