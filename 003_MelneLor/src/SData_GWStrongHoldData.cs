/*
 * Loads the JuntuanBattleStronghold table into a list kept in row order and a dictionary keyed by
 * ObjectName, both holding the same row objects, so rows can be looked up by 1-based ID or by
 * name.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.IO;
using UnityEngine;

public class SData_GWStrongHoldData
    : MonoEX.Singleton<SData_GWStrongHoldData>
{
    public const int MaxSkillCount = 9;
    public const int QualityCount = 4;

    public List<GWStrongHoldDataInfo> Data = PrivaLix.Create<List<GWStrongHoldDataInfo>>(new List<GWStrongHoldDataInfo>());
    public Dictionary<string, GWStrongHoldDataInfo> DataDict = PrivaLix.Create<Dictionary<string, GWStrongHoldDataInfo>>(new Dictionary<string, GWStrongHoldDataInfo>());
    public SData_GWStrongHoldData()
    {
        try
        {
            using (ITabReader r = TabReaderManage.Single.CreateInstance())
            {
                r.Load("bsv", "JuntuanBattleStronghold");
                GWStrongHoldDataInfo.FillFieldIndex(r);

                int MaxLine = r.GetRowCount();
                for (int i = 0; i < MaxLine; ++i)
                {
                    GWStrongHoldDataInfo pData = PrivaLix.Create<GWStrongHoldDataInfo>(new GWStrongHoldDataInfo(r, i));
					// IDs must run 1, 2, 3… in row order for GetData(int) to find the right row; a
					// mismatch is only logged and the row is still added.
					if (Data.Count != pData.ID - 1)
					{
						CLog.LogError("SData_GWStrongHoldData index is err");
					}
					Data.Add(pData);
					// A repeated ObjectName makes Add throw, which ends the load at that row
					// through the catch below.
					DataDict.Add(pData.ObjectName, pData);
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 StrongHoldData 错误");
        }

    }
    public GWStrongHoldDataInfo GetData(int index)
    {
	    // Index 1 reads Data[0]; 0, negatives, or anything past Count return null.
	    int nIndex = index - 1;
		if (nIndex >= 0 && nIndex < Data.Count)
		{
			return Data[nIndex];
		}
		return null;
	}
	public GWStrongHoldDataInfo GetData(string name)
	{
		if (DataDict.ContainsKey(name))
		{
			return DataDict[name];
		}
		return null;
	}
    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < Data.Count; ++i)
        {
            sb.Append(i);
            // Each row's ToString text is appended after its zero-based position.
            sb.Append(Data[i]);
        }

        return sb;
    }
}
