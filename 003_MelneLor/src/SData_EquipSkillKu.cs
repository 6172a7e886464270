/*
 * Loads the "EquipSkillKu" table once, when the singleton is built, into lists of skill IDs keyed
 * by pool ID. GetRandomSkill draws one skill from a pool, and getMd5Str flattens all the data into
 * text for checking. Rows are read in table order, so each pool's list keeps that order, and a
 * repeated skill ID in a pool stays as a separate entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MonoEX;

//装备随机技能库的数据类
public class SData_EquipSkillKu : Singleton<SData_EquipSkillKu> {

	/// <summary>
	/// Maps pool ID to its skill IDs; filled only by the constructor.
	/// </summary>
	private Dictionary<int, List<int>> skillPoolList = MemoryManage.Create<Dictionary<int, List<int>>>(new Dictionary<int, List<int>>());

	public SData_EquipSkillKu()
	{
		try
		{
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // This table is loaded in the "bsv" format, while the attribute table uses "csv".
                reader.Load("bsv", "EquipSkillKu");
                short fieldKu = reader.ColumnName2Index("KuID");
                short fieldSkill = reader.ColumnName2Index("KuSkill");

                int kuID = 0;
                int skillID = 0;

                int rowCount = reader.GetRowCount();
                for (int i = 0; i < rowCount; ++i)
                {
                    kuID = reader.GetI32(fieldKu, i);
                    skillID = reader.GetI32(fieldSkill, i);

                    // The first row of a pool creates its list, and later rows append to it.
                    if (skillPoolList.ContainsKey(kuID))
                    {
                        skillPoolList[kuID].Add(skillID);
                    }
                    else
                    {
                        skillPoolList.Add(kuID, MemoryManage.Create<List<int>>(new List<int>()));
                        skillPoolList[kuID].Add(skillID);
                    }
                }
            }
        }catch(Exception ex)
        {
            CLog.LogError("EquipSkillKu初始化失败");
            throw ex;
        }
		
	}

	public int GetRandomSkill(int kuid)
	{
		// Returns 0 when the pool ID has no entries.
		if(!skillPoolList.ContainsKey(kuid))
		{
			return 0;
		}
		int random = SData_EquipData.Single.RandomInt(0 , skillPoolList[kuid].Count - 1);
		return skillPoolList[kuid][random];
	}
    /// <summary>
    /// 将数据放下StringBuilder用于验证
    /// </summary>
    /// <returns></returns>
    public StringBuilder getMd5Str() {
        // Keys and skill IDs are appended with no separator, so pool 1 with skills 23 and 4 gives
        // "1234". The order follows the dictionary's enumeration.
        StringBuilder sb = new StringBuilder();
        foreach (var item in skillPoolList)
        {
            sb.Append(item.Key);
            for (int i = 0; i < item.Value.Count; i++)
            {
                sb.Append(item.Value[i]);
            }
        }
        return sb;
    }
}
