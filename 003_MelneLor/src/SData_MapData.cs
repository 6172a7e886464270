/*
 * Loads the MapData table from the bsv packet into a map keyed by MapDataInfo.ID and serves
 * lookups from it. A repeated ID makes Dictionary.Add throw, which ends the load at that row and
 * logs an error; rows added before it stay.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SData_MapData : MonoEX.Singleton<SData_MapData>
{
    private Dictionary<short, MapDataInfo> m_Data = PrivaLix.Create<Dictionary<short, MapDataInfo>>();

    public SData_MapData()
    {
        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "MapData");
                MapDataInfo.FillFieldIndex(ie);

                int c = ie.GetRowCount();
                for (int i = 0; i < c; ++i)
                {
                    var eb = PrivaLix.Create<MapDataInfo>(new MapDataInfo(ie, i));
                    m_Data.Add(eb.ID, eb);
                }
            }
        }
        catch (Exception ero)
        {
            CLog.LogError("装载 MapData 错误");
        }
    }

    /// <summary>
    /// Returns null for an unknown id rather than throwing.
    /// </summary>
    public MapDataInfo Get(short id)
    {
        return m_Data.ContainsKey(id) ? m_Data[id] : null;
    }

    /// <summary>
    /// Appends each key followed by its conStr, in dictionary enumeration order.
    /// </summary>
    public StringBuilder getMd5Str()
    {
        var Clea = new StringBuilder();
        foreach (var i in m_Data)
        {
            Clea.Append(i.Key);
            Clea.Append(i.Value.conStr());
        }
        return Clea;
    }
}
