/*
 * Loads the formation table in its constructor from the "Zhenfa" sheet of the "bsv" packet.
 * ZhenfaInfo records its column indices, then each row becomes a ZhenfaInfo stored under its ID.
 * Rows hold no links until BuildLinks runs over them.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The Zhenfa table of formations, keyed by ID (null for an unknown id). BuildLinks fills each
/// formation's name, layouts and slots from its intro records.
/// </summary>
public class SData_Zhenfa : MonoEX.Singleton<SData_Zhenfa>
{
    Dictionary<int, ZhenfaInfo> Data = PrivaLix.Create<Dictionary<int, ZhenfaInfo>>(new Dictionary<int, ZhenfaInfo>());

    public SData_Zhenfa()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "Zhenfa");
                ZhenfaInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    ZhenfaInfo data = PrivaLix.Create<ZhenfaInfo>(new ZhenfaInfo(reader, nRow));
                    // Only the first row per ID is kept; repeats are logged.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("Zhenfa 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            // An exception ends the load; rows already added are kept.
            CLog.LogError("装载 Zhenfa 错误" + e);
        }
    }

    public ZhenfaInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }

    /// <summary>
    /// Calls BuildLinks on every loaded row; an empty table does nothing.
    /// </summary>
    public void BuildLinks()
    {
        foreach (var v in Data)
        {
            v.Value.BuildLinks();
        }
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        foreach (var v in Data)
        {
            // Each key is followed directly by its row's conStr text, with no separator.
            sb.Append(v.Key);
            sb.Append(v.Value.conStr());
        }
        return sb;
    }
}
