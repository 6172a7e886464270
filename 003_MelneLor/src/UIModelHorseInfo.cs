/*
 * Builds one horse model record from a table row. It reads columns through indexes that
 * FillFieldIndex must have cached in the static fields beforehand.
 */
using System.Text;

public class UIModelHorseInfo : ClsModelData
{
    internal static short IID;
    internal static short IYuzhiName;
    internal static short IDependPacks;

    public UIModelHorseInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        DisplayName = reader.GetS(IYuzhiName, row);
        DependPacks = reader.GetS(IDependPacks, row);
        dependPackets.Clear();
        // "-1" means there are no packets. Otherwise "packets" is listed first, then each
        // ';'-separated entry, so "a;b" gives packets, a, b.
        if (DependPacks != "-1")
        {
            var strArr = DependPacks.Split(';');
            dependPackets.Add("packets");
            dependPackets.AddRange(strArr);
        }
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IYuzhiName = reader.ColumnName2Index("Prefab");
        IDependPacks = reader.ColumnName2Index("DependPack");
    }

    public StringBuilder conStr()
    {
        var sb = new StringBuilder();

        sb.Append(IID);
        sb.Append(IYuzhiName);
        sb.Append(IDependPacks);

        return sb;
    }
}
