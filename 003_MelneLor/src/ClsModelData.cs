/*
 * Holds one model entry. The table-reader constructor and FillFieldIndex do nothing, so such
 * entries keep default fields and an empty dependPackets list.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ClsModelData
{
    public List<string> dependPackets = MemoryManage.Create<List<string>>(new List<string>());
    public int ID;
    public string DisplayName;
    public string DependPacks;
    public float MoXingScale;

    public ClsModelData()
    {
    }

    public ClsModelData(ITabReader reader, int row)
    {

    }

    internal static void FillFieldIndex(ITabReader reader)
    {

    }
}
