/*
 * Holds one row of a table read through ITabReader. FillFieldIndex must run first to turn column
 * names into the static index fields. Each constructor call then uses those indexes to read the
 * row's ID, display name, dependent packs and scale.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class GuildWarFxInfo : ClsModelData
{
    public readonly float MoXingScale;

    //----------------------------------------------------------------
    internal static short IID;
    internal static short IYuzhiName;
    internal static short IDependPacks;
    internal static short IMoXingScale;

    //-------------------------------------------------------
    public GuildWarFxInfo(ITabReader reader, int row)
    {
        ID = reader.GetI16(IID, row);
        DisplayName = reader.GetS(IYuzhiName, row);
        DependPacks = reader.GetS(IDependPacks, row);
        dependPackets.Clear();
        // A DependPacks of "-1" leaves dependPackets empty. Any other value adds "packets" first
        // and then each ';'-separated name, so "a;b" gives packets, a, b.
        if (DependPacks != "-1")
        {
            string[] spilt1 = DependPacks.Split(';');
            dependPackets.Add("packets");
            dependPackets.AddRange(spilt1);
        }
        // The stored integer is in hundredths, so 150 becomes 1.5f.
        MoXingScale = reader.GetI16(IMoXingScale, row) / 100f;
    }

    //ID后的字段，name用于Log，若表格有改变则必须要修改这
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IYuzhiName = reader.ColumnName2Index("YuzhiName");
        IDependPacks = reader.ColumnName2Index("DependPack");
        IMoXingScale = reader.ColumnName2Index("MoXingScale");
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(this.MoXingScale);
        b.Append(IID);
        b.Append(IYuzhiName);
        b.Append(IDependPacks);
        b.Append(IMoXingScale);
        return b;
    }
}
