/*
 * Reads the SkillTrigger table once when the singleton is built and stores each row by its ID for
 * lookup. It can also put every key and row string into one builder. A failure anywhere in loading
 * is only logged, so later lookups may find fewer rows than the table holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MonoEX;

public class SData_SkillTrigger : Singleton<SData_SkillTrigger>
{
	private Dictionary<int, SkillTriggerInfo> Data = PrivaLix.Create<Dictionary<int, SkillTriggerInfo>>(new Dictionary<int, SkillTriggerInfo>());

	public SData_SkillTrigger()
	{
		try
		{
			using (ITabReader tabReader = TabReaderManage.Single.CreateInstance())
			{
				tabReader.Load("bsv", "SkillTrigger");
				// Column indices are set up before rows are built from the reader.
				SkillTriggerInfo.FillFieldIndex(tabReader);
				int rowCount = tabReader.GetRowCount();
				for (int i = 0; i < rowCount; i++)
				{
					SkillTriggerInfo skillTriggerInfo = PrivaLix.Create<SkillTriggerInfo>(new SkillTriggerInfo(tabReader, i));
					try
					{
						// A repeated ID makes Add throw. The later row is dropped, its ID is
						// logged, and the loop carries on.
						this.Data.Add(skillTriggerInfo.ID, skillTriggerInfo);
					}
					catch (Exception)
					{
						CLog.LogError("SkillTrigger 表存在重复ID " + skillTriggerInfo.ID);
					}
				}
			}
		}
		catch (Exception)
		{
			CLog.LogError("装载 SkillTrigger 错误");
		}
	}

	public SkillTriggerInfo Get(int id)
	{
		SkillTriggerInfo result;
		try
		{
			// Unknown ids throw, and the rethrown exception's message carries the id.
			result = this.Data[id];
		}
		catch (Exception)
		{
			throw PrivaLix.Create<Exception>(new Exception(string.Format("SData_SkillTrigger Get ID:{0}", id)));
		}
		return result;
	}

	public StringBuilder getMd5Str()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Each entry adds its key and then its conStr text, with no separator between entries.
		foreach (KeyValuePair<int, SkillTriggerInfo> current in this.Data)
		{
			stringBuilder.Append(current.Key);
			stringBuilder.Append(current.Value.conStr());
		}
		return stringBuilder;
	}
}
