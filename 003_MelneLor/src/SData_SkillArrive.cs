using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The SkillArrive table, keyed by ID. An unknown id gives null.
/// </summary>
public class SData_SkillArrive : MonoEX.Singleton<SData_SkillArrive>
{
    Dictionary<int, SkillArriveInfo> Data = PrivaLix.Create<Dictionary<int, SkillArriveInfo>>(new Dictionary<int, SkillArriveInfo>());

    public SData_SkillArrive()
    {
        // Load errors are logged with the exception text; rows added before the failure remain.
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "SkillArrive");
                SkillArriveInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    SkillArriveInfo data = PrivaLix.Create<SkillArriveInfo>(new SkillArriveInfo(reader, nRow));
                    // The first row with an id wins; later duplicates are logged and dropped.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("SkillArrive 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            CLog.LogError("装载 SkillArrive 错误" + e);
        }
    }

    public SkillArriveInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }

    /// <summary>
    /// Links the rows to the other tables; run once after every table is loaded.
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
            sb.Append(v.Key);
            sb.Append(v.Value.conStr());
        }
        return sb;
    }
}
