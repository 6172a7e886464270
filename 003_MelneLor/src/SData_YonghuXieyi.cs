/*
 * Loads the YonghuXieyi table as plain ID-to-Content strings when the singleton is built. Lua and
 * C# read entries by id with Get, count them with GetRowCount, and concatenate all keys and texts
 * with getMd5Str.
 */
using System;
using System.Collections.Generic;
using System.Text;

#region SData_YonghuXieyi
public class SData_YonghuXieyi : MonoEX.Singleton<SData_YonghuXieyi>
{

    private Dictionary<int, string> Data = MemoryManage.Create<Dictionary<int, string>>( new Dictionary<int, string>());
    public SData_YonghuXieyi()
    {
        try
        {
            using (ITabReader sr =  TabReaderManage.Single.CreateInstance())
            {
                sr.Load("bsv", "YonghuXieyi");

                // Column indices are resolved by name once, before the loop, and reused for every
                // row.
                short inx_ID = sr.ColumnName2Index("ID");
                short inx_Content = sr.ColumnName2Index("Content");

                int rowCount = sr.GetRowCount();
                for (int row = 0; row < rowCount; ++row)
                {
                    //	读数据
                    int ID = sr.GetI32(inx_ID, row);
                    string Content = sr.GetS(inx_Content, row);

                    // Later rows with an ID already seen are logged and skipped, so the first
                    // Content for each ID is the one kept.
                    if (Data.ContainsKey(ID))
                    {
                        CLog.LogError("YonghuXieyi重复的ID：" + ID);
                        continue;
                    }
                    Data.Add(ID, Content);

                }
            }
        }
        catch (System.Exception)
        {
            CLog.LogError("装载 SData_YonghuXieyi 错误");
        }
    }
    public static SData_YonghuXieyi LuaSingle
    {
        get
        {
            return MonoEX.Singleton<SData_YonghuXieyi>.Single;
        }
    }
    public string Get(int id)
    {
        if (Data.ContainsKey(id) == false)
        {
            return null;
        }
        return Data[id];
    }
    public int GetRowCount()
    {
        int row = 0;

        // Counts stored entries, not table rows, so skipped duplicates or an interrupted load make
        // it smaller than the table.
        row = Data.Count;

        return row;
    }
    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();

        foreach (KeyValuePair<int, string> item in Data)
        {
            sb.Append(item.Key);
            // Content is appended verbatim after its key, with no separator.
            sb.Append(item.Value);
        }

        return sb;
    }
}
#endregion SData_YonghuXieyi
