/*
 * Loads the BuffMath table into an ID-keyed dictionary and exposes the instance through the static
 * Single field. It provides lookup by ID plus a key and conStr concatenation of all rows.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// BuffMath
/// </summary>
public class SData_BuffMath
{
    public static SData_BuffMath Single;
    Dictionary<int, BuffMathInfo> Data = MemoryManage.Create<Dictionary<int, BuffMathInfo>>(new Dictionary<int, BuffMathInfo>());

    // 构造器 传入路径 
    public SData_BuffMath()
    {
        try
        {
            // Set before reading, so Single refers to this instance even if the load below fails
            // part way.
            Single = this;

            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "BuffMath");

                BuffMathInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    BuffMathInfo data = MemoryManage.Create<BuffMathInfo>(new BuffMathInfo(reader, nRow));
                    // A repeated ID throws, so only the rows before it stay loaded.
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 BuffMath 错误");
        }
    }


    // 主键查询
    public BuffMathInfo Get(int id)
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
            // The order of entries in the string follows the dictionary's enumeration order.
            sb.Append(v.Value.conStr());
        }
        return sb;
    }
}
