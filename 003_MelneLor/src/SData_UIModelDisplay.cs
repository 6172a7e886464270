/*
 * Fills a public dictionary from the HeroShowData table when the singleton is built, keyed by row
 * ID. LuaSingle hands Lua the shared instance. Get logs and returns null for an unknown id instead
 * of throwing. getMd5Str joins keys and row strings. A loading failure is logged, so the
 * dictionary may be partly filled or empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MonoEX;

public class SData_UIModelDisplay : Singleton<SData_UIModelDisplay>
{
	public Dictionary<int, UIModelInfo> Data = MemoryManage.Create<Dictionary<int, UIModelInfo>>(new Dictionary<int, UIModelInfo>());

	public SData_UIModelDisplay()
	{
		try
		{
			using (ITabReader tabReader = TabReaderManage.Single.CreateInstance())
			{
				tabReader.Load("bsv", "HeroShowData");
				UIModelInfo.FillFieldIndex(tabReader);
				// The row count is read again on each pass of the loop.
				for (int i = 0; i < tabReader.GetRowCount(); i++)
				{
					UIModelInfo uIModelInfo = MemoryManage.Create<UIModelInfo>(new UIModelInfo(tabReader, i));
					// The first row for an ID is kept and later ones are skipped. The log message
					// does not include the repeated ID.
					if (this.Data.ContainsKey(uIModelInfo.ID))
					{
						CLog.Log("装载 HeroShowData ID is repeat : ");
					}
					else
					{
						this.Data.Add(uIModelInfo.ID, uIModelInfo);
					}
				}
			}
		}
		catch (Exception)
		{
			CLog.LogError("装载 HeroShowData 错误");
		}
	}

	/// <summary>
	/// Returns the shared singleton, so Lua reaches it without holding an instance.
	/// </summary>
	public static SData_UIModelDisplay LuaSingle
	{
		get
		{
			return Singleton<SData_UIModelDisplay>.Single;
		}
	}

	public UIModelInfo Get(int id)
	{
		UIModelInfo result;
		// A missing id gives null after an error log, so callers must check for null.
		if (this.Data.ContainsKey(id))
		{
			result = this.Data[id];
		}
		else
		{
			CLog.LogErrorFormat("UIModelInfo get is null{0}", new object[]
			{
				id
			});
			result = null;
		}
		return result;
	}

	public StringBuilder getMd5Str()
	{
		// Each pair adds its key and then its conStr, so key 2 with "xy" adds "2xy".
		StringBuilder stringBuilder = new StringBuilder();
		foreach (KeyValuePair<int, UIModelInfo> current in this.Data)
		{
			stringBuilder.Append(current.Key);
			stringBuilder.Append(current.Value.conStr());
		}
		return stringBuilder;
	}
}
