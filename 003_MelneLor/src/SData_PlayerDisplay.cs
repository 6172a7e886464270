/*
 * Loads the MoxingData table from the bsv packet into a public map of DisplayInfo keyed by ID. Get
 * returns null for unknown ids, and getMd5Str concatenates each key with its conStr.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SData_PlayerDisplay : MonoEX.Singleton<SData_PlayerDisplay>
{
    public Dictionary<int, DisplayInfo> Data = MemoryManage.Create<Dictionary<int, DisplayInfo>>(new Dictionary<int, DisplayInfo>());

    public SData_PlayerDisplay()
    {
        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "MoxingData");
                DisplayInfo.FillFieldIndex(ie);

                for (int i = 0; i < ie.GetRowCount(); ++i)
                {
                    var eb = MemoryManage.Create<DisplayInfo>(new DisplayInfo(ie, i));
                    // A repeated ID is logged, without the id, and skipped, so the first row wins
                    // and the rest of the table still loads.
                    if (Data.ContainsKey(eb.ID))
                    {
                        CLog.Log("装载 MoxingData ID is repeat : ");
                        continue;
                    }
                    Data.Add(eb.ID, eb);
                }
            }
        }
        catch (Exception ero)
        {
            // Any other failure is only logged; rows added before it stay in the map.
            CLog.LogError("装载 MoxingData 错误");
        }
    }

    public DisplayInfo Get(int id)
    {
        if (Data.ContainsKey(id))
        {
            return Data[id];
        }
        return null;
    }

    public StringBuilder getMd5Str()
    {
        var Clea = new StringBuilder();
        foreach (var i in Data)
        {
            Clea.Append(i.Key);
            Clea.Append(i.Value.conStr());
        }
        return Clea;
    }
}
