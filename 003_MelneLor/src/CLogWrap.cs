/*
 * Exposes the static CLog logging API to Lua scripts as a library named "CLog" through the ToLua
 * binding. Register opens a static library table, binds each Lua name to the callback of the same
 * name, and closes the table; it has to run against a LuaState before scripts can call CLog. Each
 * callback checks its Lua arguments, forwards them to the matching CLog method, and returns how
 * many values it pushed back onto the Lua stack. An exception raised while checking or forwarding
 * is caught and handed to toluaL_exception instead of propagating out of the callback.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CLogWrap {
	/// <summary>
	/// BeginStaticLibs and EndStaticLibs must bracket the RegFunction calls, and the string given
	/// to each call is the name Lua code uses.
	/// </summary>
	public static void Register(LuaState L) {
		L.BeginStaticLibs("CLog");
		L.RegFunction("AutoInit", AutoInit);
		L.RegFunction("SetEnable", SetEnable);
		L.RegFunction("IsEnable", IsEnable);
		L.RegFunction("Log", Log);
		L.RegFunction("LogDebug", LogDebug);
		L.RegFunction("LogWarning", LogWarning);
		L.RegFunction("LogError", LogError);
		L.RegFunction("LogFatal", LogFatal);
		L.RegFunction("LogFormat", LogFormat);
		L.RegFunction("LogDebugFormat", LogDebugFormat);
		L.RegFunction("LogWarningFormat", LogWarningFormat);
		L.RegFunction("LogException", LogException);
		L.RegFunction("LogErrorFormat", LogErrorFormat);
		L.RegFunction("LogFatalFormat", LogFatalFormat);
		L.RegFunction("RegPlugin", RegPlugin);
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute lets the native Lua runtime call this static method through the LuaCSFunction
	/// delegate; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AutoInit(IntPtr L) {
		try {
			// CheckArgsCount raises an error when the argument count differs from the number
			// given, so here any argument at all is rejected.
			ToLua.CheckArgsCount(L, 0);
			CLog.AutoInit();
			return 0;
		}
		catch(Exception e) {
			// The result of toluaL_exception is returned, so the caught exception is reported on
			// the Lua side as an error.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEnable(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			// luaL_checkboolean raises a Lua error when argument 1 is not a boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			CLog.SetEnable(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsEnable(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 0);
			bool o = CLog.IsEnable();
			// The flag is pushed and 1 is returned so that Lua receives exactly one value.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Log(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			CLog.Log(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogDebug(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			CLog.LogDebug(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			CLog.LogWarning(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogError(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			CLog.LogError(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogFatal(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			CLog.LogFatal(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogFormat(IntPtr L) {
		try {
			// No argument count is enforced: argument 1 is the format string and the remaining
			// count - 1 values from stack index 2 become the params array. For example,
			// LogFormat("{0}-{1}", 3, "a") gives count 3 and an array of two objects.
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] objs1 = ToLua.ToParamsObject(L, 2, count - 1);
			CLog.LogFormat(arg0, objs1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogDebugFormat(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] objs1 = ToLua.ToParamsObject(L, 2, count - 1);
			CLog.LogDebugFormat(arg0, objs1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogWarningFormat(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] objs1 = ToLua.ToParamsObject(L, 2, count - 1);
			CLog.LogWarningFormat(arg0, objs1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogException(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			// Argument 1 must be a Lua-wrapped System.Exception object; anything else raises an
			// error before CLog is called.
			System.Exception arg0 = (System.Exception)ToLua.CheckObject<System.Exception>(L, 1);
			CLog.LogException(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogErrorFormat(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] objs1 = ToLua.ToParamsObject(L, 2, count - 1);
			CLog.LogErrorFormat(arg0, objs1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogFatalFormat(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] objs1 = ToLua.ToParamsObject(L, 2, count - 1);
			CLog.LogFatalFormat(arg0, objs1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegPlugin(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 1);
			// Lua must pass an object that implements ICLogPlugin, which is then handed to
			// CLog.RegPlugin.
			ICLogPlugin arg0 = (ICLogPlugin)ToLua.CheckObject<ICLogPlugin>(L, 1);
			CLog.RegPlugin(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
