/*
 * Exposes part of ClassCfg to Lua as a static table named ClassCfg. Register adds InitCharS and
 * four scene-name variables. Each wrapper below turns one Lua access into the matching C# call or
 * field read.
 */
using System.Collections.Generic;

public class ClassCfgWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Only what the entry script calls: the link key lists and InitCharS that fills them.
		L.BeginStaticLibs("ClassCfg");
		L.RegFunction("InitCharS", InitCharS);
		// Each variable gets a getter and a null setter, so Lua reads the current ClassCfg value
		// on every access and cannot set it through this table.
		L.RegVar("SceneEnterName_S", get_SceneEnterName_S, null);
		L.RegVar("SceneEnterName_X", get_SceneEnterName_X, null);
		L.RegVar("SceneGameName_S", get_SceneGameName_S, null);
		L.RegVar("SceneGameName_X", get_SceneGameName_X, null);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitCharS(System.IntPtr L)
	{
		try
		{
			// The call needs exactly two arguments, a List<char> object and then a Lua table. A
			// wrong count or type ends in a Lua error through the catch below. On success the
			// function returns 0, meaning no values go back to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			List<char> arg0 = (List<char>)LuaInterface.ToLua.CheckObject(L, 1, typeof(List<char>));
			LuaInterface.LuaTable arg1 = LuaInterface.ToLua.CheckLuaTable(L, 2);
			ClassCfg.InitCharS(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SceneEnterName_S(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, ClassCfg.SceneEnterName_S);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SceneEnterName_X(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, ClassCfg.SceneEnterName_X);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SceneGameName_S(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, ClassCfg.SceneGameName_S);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SceneGameName_X(System.IntPtr L)
	{
		LuaInterface.ToLua.PushObject(L, ClassCfg.SceneGameName_X);
		return 1;
	}
}
