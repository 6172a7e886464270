/*
 * Loads the DeadAudio table into a dictionary keyed by ID when constructed. It then answers
 * lookups by ID and concatenates every key with its row's conStr() text.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// DeadAudio
/// </summary>
public class SData_DeadAudio : MonoEX.Singleton<SData_DeadAudio>
{
    Dictionary<int, DeadAudioInfo> Data = PrivaLix.Create<Dictionary<int, DeadAudioInfo>>(new Dictionary<int, DeadAudioInfo>());

    // 构造器 传入路径 
    public SData_DeadAudio()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "DeadAudio");

                // Runs once before the row loop, so every row is built after the field indices are
                // filled.
                DeadAudioInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    DeadAudioInfo data = PrivaLix.Create<DeadAudioInfo>(new DeadAudioInfo(reader, nRow));
                    // A repeated ID makes Add throw; the catch logs it and loading stops, keeping
                    // the earlier rows.
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 DeadAudio 错误");
        }
    }


    // 主键查询
    public DeadAudioInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            // Unknown IDs give null, so callers must check the result.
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
