using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The Texiao table, keyed by ID. An unknown id gives null.
/// </summary>
public class SData_Texiao : MonoEX.Singleton<SData_Texiao>
{
    Dictionary<int, TexiaoInfo> Data = PrivaLix.Create<Dictionary<int, TexiaoInfo>>(new Dictionary<int, TexiaoInfo>());

    public SData_Texiao()
    {
        // Load errors are logged with the exception text; rows added before the failure remain.
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "Texiao");
                TexiaoInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    TexiaoInfo data = PrivaLix.Create<TexiaoInfo>(new TexiaoInfo(reader, nRow));
                    // The first row with an id wins; later duplicates are logged and dropped.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("Texiao 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            CLog.LogError("装载 Texiao 错误" + e);
        }
    }

    public TexiaoInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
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
