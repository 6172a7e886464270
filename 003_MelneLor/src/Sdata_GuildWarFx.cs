/*
 * Loads the GuildWarFxData table into a dictionary keyed by row ID, gives lookup by ID, and turns
 * all rows into text for getMd5Str.
 */
using System.Collections.Generic;
using System.Text;


public class SData_GuildWarFx : MonoEX.Singleton<SData_GuildWarFx>
{
    public Dictionary<int, GuildWarFxInfo> Data = MemoryManage.Create<Dictionary<int, GuildWarFxInfo>>(new Dictionary<int, GuildWarFxInfo>());

    public SData_GuildWarFx()
    {
        try
        {
            using (ITabReader r = TabReaderManage.Single.CreateInstance())
            {
                r.Load("bsv", "GuildWarFxData");
                GuildWarFxInfo.FillFieldIndex(r);

                int MaxLine = r.GetRowCount();
                for (int i = 0; i < MaxLine; ++i)
                {
                    GuildWarFxInfo pData = MemoryManage.Create<GuildWarFxInfo>(new GuildWarFxInfo(r, i));
                    // The first row with an ID is kept; a later row with the same ID is logged and
                    // skipped, and loading goes on.
                    if (Data.ContainsKey(pData.ID))
                    {
                        CLog.Log("装载 GuildWarFxData ID is repeat : ");
                        continue;
                    }
                    Data.Add(pData.ID, pData);
                }
            }
        }
        catch (System.Exception)
        {
            CLog.LogError("装载 GuildWarFxData 错误");
        }
    }
    public GuildWarFxInfo Get(int id)
    {
        // An unknown id gives null, so callers must check the result.
        if (Data.ContainsKey(id)) return Data[id];
        return null;
    }


    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, GuildWarFxInfo> kv in Data)
        {
            // Each entry adds its key followed by its conStr text.
            sb.Append(kv.Key);
            sb.Append(kv.Value.conStr());
        }

        return sb;
    }
}
