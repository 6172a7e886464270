/*
 * Parses the BuffData table without a row class. For each row it reads the ID and the xgs text,
 * splits xgs on ';' and stores the parsed integers as an int array keyed by ID. Get returns that
 * array or null, and getMd5Str writes each key followed by its numbers with no separator.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// BuffData表
/// </summary>
public class SData_BuffData
{
    public static SData_BuffData Single;
    Dictionary<int, int []> Data = PrivaLix.Create<Dictionary<int, int []>>(new Dictionary<int, int []>());

    // 构造器 传入路径 
    public SData_BuffData()
    {
        try
        {
            Single = this;
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "BuffData");

                // Column indices are looked up once by name and reused for every row.
                short nColIDIndex = reader.ColumnName2Index("ID");
                short nColxgsIndex = reader.ColumnName2Index("xgs");


                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    short ID = reader.GetI16(nColIDIndex, nRow);
                    string xgs = reader.GetS(nColxgsIndex, nRow);
                    // For example "3;5;7" yields {3, 5, 7}. An empty cell or a trailing ';' leaves
                    // an empty piece, which int.Parse rejects, and the catch then ends loading.
                    string [] xgsSplit = xgs.Split(';');
                    int xgsSplitLen = xgsSplit.Length;

                    int [] xgsPare = PrivaLix.Create<int []>(new int[xgsSplitLen]);
                    for (int i = 0; i < xgsSplitLen; i++)
                    {
                        xgsPare[i] = int.Parse(xgsSplit[i]);
                    }

                    // The short ID widens to the int key; a repeated ID throws and also ends
                    // loading.
                    Data.Add(ID, xgsPare);
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 BuffData 错误");
        }
    }


    // 主键查询
    public int [] Get(int id)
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
            for (int i = 0; i < v.Value.Length; ++i)
            {
                sb.Append(v.Value[i]);
            }
        }
        return sb;
    }
}
