/*
 * Loads the IllegalWord table of banned words and checks text against it. The dictionary is
 * static, so all instances share it, yet only the instance constructor fills it. Until an instance
 * such as Single has been built, CheckWord returns text unchanged and CheckWordCan returns true.
 * Building another instance reads the table again, and every row then takes the repeated-ID
 * branch.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MonoEX;

public class Sdata_IllegalWord :Singleton<Sdata_IllegalWord>
{
	public Sdata_IllegalWord()
	{
		try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "IllegalWord");
                System.Int16 ID_ColIndex = reader.ColumnName2Index("ID");
                
                System.Int16 Word_ColIndex = reader.ColumnName2Index("Word");
                System.Int32 rowCount = reader.GetRowCount();
                
                for (Int32 i = 0; i < rowCount; ++i)
                {
                    System.Int32 ID = reader.GetI32(ID_ColIndex, i);
                    System.String Word = reader.GetS(Word_ColIndex, i);

                    if (Data.ContainsKey(ID))
                    {
                        CLog.LogError("IllegalWord重复的ID：" + ID);
                        continue;
                    }

                    // Empty words are logged but still stored; the checks below skip them.
                    if (string.IsNullOrEmpty(Word))
                    {
                        CLog.LogError("IllegalWord 包含空字符串:" + ID);
                    }
                    
                    Data.Add(ID, Word); 
                }
            }
		}
		catch (System.Exception)
		{
			CLog.LogError("装载 Sdata_IllegalWord 错误");
		}
	}
    static Dictionary<int, String> Data = MemoryManage.Create<Dictionary<int, String>>(new Dictionary<int, String>());
    
    public static Sdata_IllegalWord LuaSingle
    {
        get
        {
            return Single;
        }
    }

    public String Get(System.Int32 id)
    {
        if (!Data.ContainsKey(id))
        { 
            return null;
        }

        return Data[id];
    }

    public Int32 GetRowCount()
    {
        Int32 ret = 0;
        ret = Data.Count;
        return ret;
    }

    public static string CheckWord(string astr)
    {
        foreach (KeyValuePair<int, string> kvp in Data)
        {
            // Skipping is needed because every string contains the empty string, and Replace
            // throws ArgumentException for an empty search value.
            if (string.IsNullOrEmpty(kvp.Value))
                continue;

            // Matching is ordinal and case-sensitive. Each banned word is masked with one asterisk
            // per character, so "a bad day" with the word "bad" becomes "a *** day". Words apply
            // in enumeration order, so with "ab" before "bc", "abc" becomes "**c" and "bc" no
            // longer matches.
            if (astr.Contains(kvp.Value))
            {
                string strBeChanged = MemoryManage.Create<string>(new string('*', kvp.Value.Length));
                astr = astr.Replace(kvp.Value , strBeChanged);
            }
        }

        return astr;
    }


    public static bool CheckWordCan(string astr)
    {
        foreach (KeyValuePair<int, string> kvp in Data)
        {
            if (string.IsNullOrEmpty(kvp.Value))
                continue;

            // Returns false at the first non-empty banned word found in the text, and true if none
            // occur.
            if (astr.Contains(kvp.Value))
                return false;
        }

        return true;
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, string> kvp in Data)
        {
            sb.Append(kvp.Key);
            sb.Append(kvp.Value);
        }
        return sb;
    }
}
