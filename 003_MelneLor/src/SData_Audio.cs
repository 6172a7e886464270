/*
 * Loads the Audio table into an int-keyed dictionary at construction and answers lookups by ID.
 * getMd5Str joins every key with its row's conStr() into one StringBuilder. Each insertion has its
 * own guard, so a repeated ID is logged and skipped while loading continues.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Audio
/// </summary>
public class SData_Audio : MonoEX.Singleton<SData_Audio>
{
    Dictionary<int, AudioInfo> Data = PrivaLix.Create<Dictionary<int, AudioInfo>>(new Dictionary<int, AudioInfo>());

    // 构造器 传入路径 
    public SData_Audio()
    {
        // The try sits inside the using block, so the reader is still disposed when the catch
        // below handles a load failure.
        using (ITabReader reader = TabReaderManage.Single.CreateInstance())
        {
            try
            {
                // 读取 tab 数据
                reader.Load("bsv", "Audio");

                AudioInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    AudioInfo data = PrivaLix.Create<AudioInfo>(new AudioInfo(reader, nRow));

                    try
                    {
                        Data.Add(data.ID, data);
                    }
                    catch (Exception)
                    {
                        // The first row with a given ID is kept; later rows with that ID are
                        // dropped.
                        CLog.LogError(string.Format("Audio重复的ID: {0}", data.ID));
                    }
                }
                
            }
            catch (Exception)
            {
                CLog.LogError("装载 Audio 错误");
            }
        }
    }


    // 主键查询
    public AudioInfo Get(int id)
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
