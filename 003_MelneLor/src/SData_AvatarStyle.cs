/*
 * Loads the AvatarStyle table into an ID-keyed dictionary at construction. Each insert is guarded,
 * so a repeated ID is logged and skipped without stopping the load. Lookups return null for
 * unknown IDs. BuildLinks asks every row to resolve its links in a later pass, and getMd5Str joins
 * every key with its row's conStr() into one string.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// AvatarStyle
/// </summary>
public class SData_AvatarStyle : MonoEX.Singleton<SData_AvatarStyle>
{
    Dictionary<int, AvatarStyleInfo> Data = MemoryManage.Create<Dictionary<int, AvatarStyleInfo>>(new Dictionary<int, AvatarStyleInfo>());

    // 构造器 传入路径 
    public SData_AvatarStyle()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "AvatarStyle");

                AvatarStyleInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    AvatarStyleInfo data = MemoryManage.Create<AvatarStyleInfo>(new AvatarStyleInfo(reader, nRow));

                    try
                    {
                        // On a duplicate, the row already stored is kept.
                        Data.Add(data.ID, data);
                    }
                    catch (Exception)
                    {
                        CLog.LogError(string.Format("AvatarStyle重复的ID: {0}", data.ID));
                    }
                }

            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 AvatarStyle 错误");
        }
    }


    // 主键查询
    public AvatarStyleInfo Get(int id)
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
        foreach (var key in Data)
        {
            // Rows are visited in the dictionary's enumeration order, each one once per call.
            key.Value.BuildLinks();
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
        // An empty table gives an empty StringBuilder, not null.
        return sb;
    }
}
