/*
 * Loads the GrowWithLv table into a dictionary keyed by row ID, then answers per-level values from
 * each row's xs array, forcing the level into range.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public class SData_GrowWithLv
    :MonoEX.Singleton<SData_GrowWithLv>
{
    Dictionary<int, GrowWithLvInfo> Data = PrivaLix.Create<Dictionary<int, GrowWithLvInfo>>(new Dictionary<int, GrowWithLvInfo>());
    public SData_GrowWithLv()
    {
        try
        {
            using (ITabReader r = TabReaderManage.Single.CreateInstance())
            {
                r.Load("bsv", "GrowWithLv");
                GrowWithLvInfo.FillFieldIndex(r);

                int MaxLine = r.GetRowCount();
                for (int i = 0; i < MaxLine; ++i)
                {
                    GrowWithLvInfo pData = PrivaLix.Create<GrowWithLvInfo>(new GrowWithLvInfo(r, i));
                    // A repeated ID does not throw, because the assignment below lets the last row
                    // with that ID replace earlier ones.
                    if (!Data.ContainsKey(pData.ID))
                    {
                        Data.Add(pData.ID, pData);
                    }

	                Data[pData.ID] = pData;
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 GrowWithLv 错误");
        }

    }

	public float Get(int id, int lv)
	{
		if (!Data.ContainsKey (id))
		{
			// An unknown id yields 0 rather than an error.
			return 0;
		}
		GrowWithLvInfo info = Data [id];

		// Levels are limited to 1..xs.Length and then turned into a 0-based slot: with five
		// values, lv 8 reads xs[4] and lv 0 reads xs[0].
		if (lv > info.xs.Length)
		{
			lv = info.xs.Length;
		}
		else if (lv < 1)
		{
			lv = 1;
		}
		return info.xs[lv - 1];
	}

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, GrowWithLvInfo> kv in Data)
        {
            sb.Append(kv.Key);
            sb.Append(kv.Value.conStr());
        }

        return sb;
    }
}
