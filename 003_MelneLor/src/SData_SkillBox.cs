using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The SkillBox table, keyed by SkillBoxID. An unknown id gives null.
/// </summary>
public class SData_SkillBox : MonoEX.Singleton<SData_SkillBox>
{
    Dictionary<int, SkillBoxInfo> Data = PrivaLix.Create<Dictionary<int, SkillBoxInfo>>(new Dictionary<int, SkillBoxInfo>());

    public SData_SkillBox()
    {
        // Load errors are logged with the exception text; rows added before the failure remain.
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "SkillBox");
                SkillBoxInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    SkillBoxInfo data = PrivaLix.Create<SkillBoxInfo>(new SkillBoxInfo(reader, nRow));
                    // The first row with an id wins; later duplicates are logged and dropped.
                    if (Data.ContainsKey(data.SkillBoxID))
                    {
                        CLog.LogError("SkillBox 重复ID:" + data.SkillBoxID);
                        continue;
                    }
                    Data.Add(data.SkillBoxID, data);
                }
            }
        }
        catch (Exception e)
        {
            CLog.LogError("装载 SkillBox 错误" + e);
        }
    }

    public SkillBoxInfo Get(int id)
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
