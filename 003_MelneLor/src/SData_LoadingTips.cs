/*
 * Loads the LoadingTips table into an id-to-text dictionary with Get, count and concatenation
 * helpers. Rows with a repeated ID are logged and skipped. A load failure is logged, and the rows
 * read so far are kept.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using MonoEX;

public class SData_LoadingTips :Singleton<SData_LoadingTips>
{
	public SData_LoadingTips()
	{
		try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "LoadingTips");
                System.Int16 ID_ColIndex = reader.ColumnName2Index("ID");
                
                System.Int16 Tips_ColIndex = reader.ColumnName2Index("Tips");
                System.Int32 rowCount = reader.GetRowCount();
                
                for (Int32 i = 0; i < rowCount; ++i)
                {
                    // ID is read as a 16-bit value and widened, so stored keys stay within the
                    // Int16 range.
                    System.Int32 ID = reader.GetI16(ID_ColIndex, i);
                    System.String Tips = reader.GetS(Tips_ColIndex, i);

                    if (Data.ContainsKey(ID))
                    {
                        CLog.LogError("LoadingTips重复的ID：" + ID);
                        continue;
                    }

                    Data.Add(ID, Tips);
                }
            }
		}
		catch (System.Exception)
		{
			CLog.LogError("装载 LoadingTips 错误");
		}
	}

    /// <summary>
    /// Field initializers run before the constructor body, so Data exists when the constructor
    /// fills it even though it is declared afterward.
    /// </summary>
    private Dictionary<int, String> Data = MemoryManage.Create<Dictionary<int, string>>(new Dictionary<int, string>());

    public String Get(System.Int32 id)
    {
        if (!Data.ContainsKey(id))
        { 
            return null;
        }

        return Data[id];
    }

    public Int32 GetLen()
    {
       return Data.Count;
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        // Key and value are appended with no separator, in the dictionary's enumeration order,
        // giving "3tip" for entry 3→"tip".
        foreach (KeyValuePair<int, string> kvp in Data)
        {
            sb.Append(kvp.Key);
            sb.Append(kvp.Value);
        }
        return sb;
    }
}
