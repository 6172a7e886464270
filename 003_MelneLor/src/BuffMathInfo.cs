using System.Text;

/// <summary>
/// One row of the BuffMath table, keyed by ID.
/// </summary>
public class BuffMathInfo
{
    internal static short IID;
    public readonly int ID;

    public BuffMathInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(IID);
        b.Append(ID);
        return b;
    }
}
