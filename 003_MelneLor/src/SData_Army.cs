using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The Army table, keyed by ID. An unknown id gives null. ZhaomuArmys holds the rows that can be
/// recruited (IsZhaomu), in table order.
/// </summary>
public class SData_Army : MonoEX.Singleton<SData_Army>
{
    Dictionary<int, ArmyInfo> Data = PrivaLix.Create<Dictionary<int, ArmyInfo>>(new Dictionary<int, ArmyInfo>());
    public List<ArmyInfo> ZhaomuArmys = PrivaLix.Create<List<ArmyInfo>>(new List<ArmyInfo>());

    public SData_Army()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "Army");
                ArmyInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    ArmyInfo data = PrivaLix.Create<ArmyInfo>(new ArmyInfo(reader, nRow));
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("Army 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                    if (data.IsZhaomu)
                    {
                        ZhaomuArmys.Add(data);
                    }
                }
            }
        }
        catch (Exception e)
        {
            CLog.LogError("装载 Army 错误" + e);
        }
    }

    public ArmyInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }

    /// <summary>
    /// The ids of every army that is not an obstacle (SoldierType.ZhangAi), in table order.
    /// </summary>
    public List<int> GetALLNormalArmy()
    {
        List<int> ids = new List<int>();
        foreach (var v in Data)
        {
            if (v.Value.Type != SoldierType.ZhangAi)
            {
                ids.Add(v.Key);
            }
        }
        return ids;
    }

    /// <summary>
    /// Links the rows to the Skill and Audio tables; run once after every table is loaded.
    /// </summary>
    public void BuildLinks()
    {
        foreach (var v in Data)
        {
            v.Value.BuildLinks();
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
        return sb;
    }
}
