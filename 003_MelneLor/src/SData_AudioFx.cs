/*
 * Loads the AudioFx table into a dictionary keyed by ID and skips repeated IDs. It offers lookup
 * by ID, a BuildLinks pass over every row, and a string joining each key with its row's conStr().
 * BuildLinks stays out of the constructor so rows can be linked in a separate, later pass.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// AudioFx表
/// </summary>
public class SData_AudioFx : MonoEX.Singleton<SData_AudioFx>
{
    Dictionary<int, AudioFxInfo> Data = PrivaLix.Create<Dictionary<int, AudioFxInfo>>(new Dictionary<int, AudioFxInfo>());

    // 构造器 传入路径 
    public SData_AudioFx()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "AudioFx");

                AudioFxInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    AudioFxInfo data = PrivaLix.Create<AudioFxInfo>(new AudioFxInfo(reader, nRow));

                    // Checking first keeps the first row for an ID and lets the loop go on,
                    // instead of letting Add throw and end the load.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("AudioFx 重复ID:" + data.ID);
                        continue;
                    }

                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            // The exception text is appended so the log shows what stopped the load; rows added
            // before the failure stay in Data.
            CLog.LogError("装载 AudioFx 错误" + e);
        }
    }


    // 主键查询
    public AudioFxInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }

    /// <summary>
    /// 创建links, 只能其他表都读取完毕后做一次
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
