/*
 * Unity-side ILuaCodeCache: Start installs it as LuaCodeCache.Single and starts loading the files,
 * and code lookups and pack unloading pass straight through to one SData_LuaDirList.
 */
using UnityEngine;

public class CMLuaCodeCache : MonoBehaviour, ILuaCodeCache
{
	private SData_LuaDirList mDirList = MemoryManage.Create<SData_LuaDirList>(new SData_LuaDirList());

	public bool IsDone => mDirList.IsDone;

	private void Start()
	{
		LuaCodeCache.Single = this;
		mDirList.LoadFiles();
	}

	public string GetCodeContent(string path)
	{
		return mDirList.GetCode(path);
	}

	public byte[] GetCodeBytes(string path)
	{
		return mDirList.GetCodeBytes(path);
	}

	public void UnloadScriptPacks()
	{
		mDirList.UnloadScriptPacks();
	}

	private void OnEnable()
	{
		GameLoop.RegUpdate(IUpdate);
	}

	private void OnDisable()
	{
		GameLoop.UnRegUpdate(IUpdate);
	}

	private void IUpdate()
	{
		// When a Lua client and main state exist, each update empties that state's stack by
		// setting its top to 0.
		if (LuaClient.Instance != null && LuaClient.GetMainState() != null)
		{
			LuaClient.GetMainState().LuaSetTop(0);
		}
	}
}
