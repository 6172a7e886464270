/*
 * Lazily created singleton that, on first access, loads scene entries from the TuiguanSence table
 * and maps each scene name to a YQSenceInfo. Lookups return null for unknown names, and
 * registration keeps the first entry for a name.
 */
using System.Collections.Generic;
using System;


// 场景注册类
public class YQSceneRegister  {
	private YQSceneRegister()
	{
		// 读取TuiguanSence注册表的信息
		try{
			using (var reader = TabReaderManage.Single.CreateInstance ()) {
				reader.Load ("bsv", "TuiguanSence");
				// Each row yields one YQSenceData; a repeated name in the table is ignored by
				// Register.
				for (int i = 0; i < reader.GetRowCount (); i++) {
					var t = MemoryManage.Create<YQSenceData> (new YQSenceData (reader, i));
					Register (t);
				}
			}
		}catch(Exception){
			// A failure stops loading, but rows registered before it stay registered.
			CLog.LogError ("装载 TuiguanSence 错误");
		}
	}

	private static YQSceneRegister mSingle = null;
	// 场景名:场景信息
	private Dictionary<string, YQSenceInfo> m_Info = MemoryManage.Create<Dictionary<string, YQSenceInfo>>(new Dictionary<string, YQSenceInfo>());

	public YQSenceInfo Get(string _Name){
		if (m_Info.ContainsKey (_Name)) {
			return m_Info [_Name];
		}
		return null;
	}

	public string[] GetDepend(string _Name){
		var info = Get (_Name);
		if (info == null) {
			return null;
		}
		return info.DependPackets;
	}

	public bool isExist(string _Name){
		if (Get (_Name) == null) {
			CLog.Log ("YQSceneRegister 没有注册：" + _Name);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns 1 and keeps the existing entry when the name is already registered, and returns 0
	/// after adding a new one.
	/// </summary>
	public int Register(string _Name, YQSenceData _Data){
		if (IsHave (_Name)) {
			return 1;
		}
		var tsceneInfo = MemoryManage.Create<YQSenceInfo>(new YQSenceInfo (_Data));
		m_Info.Add (_Name, tsceneInfo);
		return 0;
	}

	public int Register(YQSenceData _Data){
		return Register (_Data.Name, _Data);
	}

	public int UnRegister(string _Name){
		m_Info.Remove (_Name);
		return 0;
	}

	public int UnRegister(YQSenceData _Data){
		UnRegister (_Data.Name);
		return 0;
	}

	public bool IsHave(string _Name){
		return m_Info.ContainsKey (_Name);
	}

	#region 单件实现
	public static YQSceneRegister Single{
		get{
			if (mSingle == null) {
				mSingle = new YQSceneRegister ();
			}
			return mSingle;
		}
	}
	#endregion
}
