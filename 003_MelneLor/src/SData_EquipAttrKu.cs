/*
 * Loads the equipment random-attribute table "EquipShuxingKu" once, when the singleton is built,
 * and groups its entries into lists keyed by pool ID. GetRandomAttr then picks one entry from a
 * pool using SData_EquipData's random generator. Each row can hold up to eleven numbered
 * Type/Min/Max column groups, and groups with a non-positive type are skipped.
 */
using System;
using System.Collections.Generic;
using MonoEX;

//装备随机属性库的数据类
public class SData_EquipAttrKu : Singleton<SData_EquipAttrKu> {

	/// <summary>
	/// Number of numbered column groups read per row, Type1 through Type11.
	/// </summary>
	private const int poolCount = 11;
	/// <summary>
	/// Maps pool ID to its attribute entries; filled only by the constructor and read by
	/// GetRandomAttr.
	/// </summary>
	private Dictionary<int, List<AttrInfItem>> AttrPoolList = MemoryManage.Create<Dictionary<int, List<AttrInfItem>>>(new Dictionary<int, List<AttrInfItem>>());
    public SData_EquipAttrKu()
    {
        try
        {
			using (ITabReader reader = TabReaderManage.Single.CreateInstance()) {
				reader.Load("csv", "EquipShuxingKu");
				int kuID = 0;
				int pinzhi = 0;
				// ID and Pinzhi column indexes are looked up once, while the numbered columns are
				// resolved per cell inside the loop.
				short fieldID = reader.ColumnName2Index("ID");
				short fieldPZ = reader.ColumnName2Index("Pinzhi");
				int rowCount = reader.GetRowCount();
				for (int i = 0; i < rowCount; ++i)
				{
					kuID = reader.GetI32(fieldID, i);
					pinzhi = reader.GetI16(fieldPZ, i);

					AttrInfItem finalAttr = MemoryManage.Create<AttrInfItem>(new AttrInfItem());
					for (int j = 1; j <= poolCount; j++)
					{
						int tmpProps = reader.GetI16(reader.ColumnName2Index("Type" + j), i);
						// A zero or negative type marks an empty slot, so its Min and Max columns
						// are not read.
						if (tmpProps <= 0) { continue; }
						finalAttr.type = (EquipAttrType)tmpProps;
                        finalAttr.MinVal = reader.GetF(reader.ColumnName2Index("Min"+j), i);
						finalAttr.MaxVal = reader.GetF(reader.ColumnName2Index("Max"+j), i);
						finalAttr.MaxVal = reader.GetF(reader.ColumnName2Index("Max"+j), i);
						finalAttr.Pinzhi = pinzhi;
						// The first entry for a pool ID creates its list, and later rows with the
						// same ID append to it.
						if (AttrPoolList.ContainsKey(kuID))
						{
							AttrPoolList[kuID].Add(finalAttr);
						}
						else
						{
							AttrPoolList.Add(kuID, MemoryManage.Create<List<AttrInfItem>>(new List<AttrInfItem>()));
							AttrPoolList[kuID].Add(finalAttr);
						}
					}
				}
			}
		}
        catch (Exception ex)
        {
            CLog.LogError("EquipSkillKu初始化失败");
            throw ex;
        }
	}

	public AttrInfItem GetRandomAttr(int kuid)
	{
		// An unknown pool ID yields a new default AttrInfItem instead of an exception.
		if(!AttrPoolList.ContainsKey(kuid))
		{
			return MemoryManage.Create<AttrInfItem>(new AttrInfItem());
		}
		// The range handed to RandomInt runs from 0 to the pool's last index.
		int random = SData_EquipData.Single.RandomInt(0 , AttrPoolList[kuid].Count - 1);
		return AttrPoolList[kuid][random];
	}
}
