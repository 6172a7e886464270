/*
 * Loads the Id2String table into an id-to-string dictionary for each instance and serves lookups
 * from it. The constructor reads the id and str columns of every row. A repeated id is logged and
 * skipped, so the first row for an id wins. If loading throws, the error is logged and the entries
 * read so far remain.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MonoEX;

public class SData_Id2String:Singleton<SData_Id2String>
{    
    Dictionary<int, String> Data = MemoryManage.Create<Dictionary<int, String>>(new Dictionary<int, String>());
    

	public SData_Id2String()
	{
		try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "Id2String");
                System.Int16 id_ColIndex = reader.ColumnName2Index("id");
                
                System.Int16 str_ColIndex = reader.ColumnName2Index("str");
                System.Int32 rowCount = reader.GetRowCount();
                for (Int32 i = 0; i < rowCount; ++i)
                {
                    System.Int32 id = reader.GetI32(id_ColIndex, i);
                    System.String str = reader.GetS(str_ColIndex, i);

                    if (Data.ContainsKey(id))
                    {
                        CLog.LogError("Id2String重复的ID：" + id);
                        continue;
                    }

                    Data.Add(id, str); 
                }
            }
		}
		catch (System.Exception)
		{
			CLog.LogError("装载 Id2String 错误");
		}
	}

    public static SData_Id2String LuaSingle
    {
        get
        {
            return Single;
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing.
    /// </summary>
    public String Get(System.Int32 id)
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
        // Appends each key and then its value with no separator, in the dictionary's enumeration
        // order, so entries 5→"a" and 7→"b" give "5a7b".
        foreach (KeyValuePair<int, string> kvp in Data)
        {
            sb.Append(kvp.Key);
            sb.Append(kvp.Value);
            
        }
        return sb;
    }
}
