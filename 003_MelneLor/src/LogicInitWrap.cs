/*
 * Publishes LogicInit to Lua as a static library with two functions and one property. Go hands
 * back an integer and InitLogic hands back its IEnumerator as a Lua object. LogicInitProgress has
 * only a getter registered, so Lua can read it but not assign it.
 */
using System.Collections;

public class LogicInitWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LogicInit");
		L.RegFunction("Go", Go);
		L.RegFunction("InitLogic", InitLogic);
		L.RegVar("LogicInitProgress", get_LogicInitProgress, null);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Go(System.IntPtr L)
	{
		try
		{
			// The check requires exactly zero arguments, so a Lua call that passes any extra value
			// fails here before Go runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = LogicInit.Go();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			// One tells Lua that a single result was pushed onto its stack.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitLogic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			IEnumerator o = LogicInit.InitLogic();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LogicInitProgress(System.IntPtr L)
	{
		try
		{
			// lua_pushnumber passes the progress to Lua as a number, and the return value of one
			// marks it as the single result.
			LuaInterface.LuaDLL.lua_pushnumber(L, LogicInit.LogicInitProgress);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
