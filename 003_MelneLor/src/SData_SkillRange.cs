/*
 * Loads the SkillRange table into a dictionary keyed by ID when the singleton is built, then
 * serves rows by ID. getMd5Str joins all keys and row strings. Load errors are logged, not thrown,
 * so a failed load can leave the dictionary partly filled or empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MonoEX;

public class SData_SkillRange : Singleton<SData_SkillRange>
{
	private Dictionary<int, SkillRangeInfo> Data = PrivaLix.Create<Dictionary<int, SkillRangeInfo>>(new Dictionary<int, SkillRangeInfo>());

	public SData_SkillRange()
	{
		try
		{
			using (ITabReader tabReader = TabReaderManage.Single.CreateInstance())
			{
				tabReader.Load("bsv", "SkillRange");
				// Field indices must be filled before any row constructor reads the reader.
				SkillRangeInfo.FillFieldIndex(tabReader);
				int rowCount = tabReader.GetRowCount();
				for (int i = 0; i < rowCount; i++)
				{
					SkillRangeInfo skillRangeInfo = PrivaLix.Create<SkillRangeInfo>(new SkillRangeInfo(tabReader, i));
					try
					{
						// Add throws on a duplicate key. Catching it keeps the first row with that
						// ID and lets loading go on.
						this.Data.Add(skillRangeInfo.ID, skillRangeInfo);
					}
					catch (Exception)
					{
						CLog.LogError(string.Format("SkillRange表存在重复ID {0}", skillRangeInfo.ID));
					}
				}
			}
		}
		catch (Exception)
		{
			CLog.LogError("装载 SkillRange 错误");
		}
	}

	public SkillRangeInfo Get(int id)
	{
		SkillRangeInfo result;
		try
		{
			// A missing id makes the indexer throw, and that exception is replaced by one naming
			// the id.
			result = this.Data[id];
		}
		catch (Exception)
		{
			throw PrivaLix.Create<Exception>(new Exception(string.Format("SData_SkillRange Get ID:{0}", id)));
		}
		return result;
	}

	public StringBuilder getMd5Str()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Output follows the dictionary's enumeration order, so key 5 with conStr "ab" adds "5ab".
		foreach (KeyValuePair<int, SkillRangeInfo> current in this.Data)
		{
			stringBuilder.Append(current.Key);
			stringBuilder.Append(current.Value.conStr());
		}
		return stringBuilder;
	}
}
