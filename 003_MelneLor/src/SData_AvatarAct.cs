/*
 * Loads the AvatarAct table into a dictionary keyed by ID and publishes the instance through the
 * static Single field. It serves lookups by ID and builds a key plus conStr concatenation of all
 * rows. Single is assigned before loading starts, so it points at this instance even if loading
 * fails and Data is only partly filled.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// AvatarAct表
/// </summary>
public class SData_AvatarAct
{
    /// <summary>
    /// Holds the most recently constructed instance; each new construction replaces it.
    /// </summary>
    public static SData_AvatarAct Single;
    Dictionary<int, AvatarActInfo> Data = MemoryManage.Create<Dictionary<int, AvatarActInfo>>(new Dictionary<int, AvatarActInfo>());
    // 构造器 传入路径 
    public SData_AvatarAct()
    {
        Single = this;

        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "AvatarAct");

                AvatarActInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    AvatarActInfo data = MemoryManage.Create<AvatarActInfo>(new AvatarActInfo(reader, nRow));
                    // A repeated ID throws here, and the catch ends loading with the rows read so
                    // far.
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 AvatarAct 错误");
        }
    }

    /// <summary>
    /// 主键查询
    /// </summary>
    public AvatarActInfo Get(int id)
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
