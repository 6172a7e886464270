using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The EquipData table of equipment rows, keyed by ID (null for an unknown id), and the random
/// numbers its attribute rolls draw.
/// </summary>
public class SData_EquipData : MonoEX.Singleton<SData_EquipData>
{
    Dictionary<int, mEquipDataInfo> Data = PrivaLix.Create<Dictionary<int, mEquipDataInfo>>(new Dictionary<int, mEquipDataInfo>());
    Random m_Random = new Random();

    public SData_EquipData()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "EquipData");
                mEquipDataInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    mEquipDataInfo data = PrivaLix.Create<mEquipDataInfo>(new mEquipDataInfo(reader, nRow));
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("EquipData 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            CLog.LogError("装载 EquipData 错误" + e);
        }
    }

    public mEquipDataInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }

    /// <summary>
    /// A whole number from min to max, both included.
    /// </summary>
    public int RandomInt(int min, int max)
    {
        return m_Random.Next(min, max + 1);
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
