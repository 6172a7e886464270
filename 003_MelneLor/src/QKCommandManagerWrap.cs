/*
 * Binds QKCommandManager's static helpers to Lua, along with a no-argument New constructor. Each
 * callback checks the exact argument count and types, calls the helper and pushes one result: an
 * integer, a boolean, a string or a command object. Exceptions from the helpers, such as a failed
 * cast or parse of a stored parameter, are caught and raised as Lua errors.
 */
using System;
using LuaInterface;

public class QKCommandManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QKCommandManager), typeof(System.Object), null);
		L.RegFunction("NewListener", new LuaCSFunction(NewListener));
		L.RegFunction("AddInt32", new LuaCSFunction(AddInt32));
		L.RegFunction("AddString", new LuaCSFunction(AddString));
		L.RegFunction("GetParamAsBool", new LuaCSFunction(GetParamAsBool));
		L.RegFunction("GetParamAsInt", new LuaCSFunction(GetParamAsInt));
		L.RegFunction("GetReturnAsString", new LuaCSFunction(GetReturnAsString));
		L.RegFunction("New", new LuaCSFunction(_CreateQKCommandManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateQKCommandManager(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an instance; any other count raises a Lua
			// error.
			if (count == 0)
			{
				QKCommandManager obj = new QKCommandManager();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: QKCommandManager.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NewListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			string arg0 = ToLua.CheckString(L, 1);
			// The second argument is not type-checked, so any Lua value, including nil, is passed
			// on with the callback.
			object arg1 = ToLua.ToVarObject(L, 2);
			LuaFunction arg2 = ToLua.CheckLuaFunction(L, 3);
			int o = QKCommandManager.NewListener(arg0, arg1, arg2);
			// NewListener returns 0 on every path, so Lua receives 0 here.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddInt32(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			QKSDKUtils.QKCommand arg0 = (QKSDKUtils.QKCommand)ToLua.CheckObject<QKSDKUtils.QKCommand>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double and the cast truncates toward zero, so 3.7 from Lua
			// is stored as 3.
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 3);
			QKSDKUtils.QKCommand o = QKCommandManager.AddInt32(arg0, arg1, arg2);
			// The command returned by AddParam is pushed back to Lua as the call's result.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			QKSDKUtils.QKCommand arg0 = (QKSDKUtils.QKCommand)ToLua.CheckObject<QKSDKUtils.QKCommand>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			string arg2 = ToLua.CheckString(L, 3);
			QKSDKUtils.QKCommand o = QKCommandManager.AddString(arg0, arg1, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetParamAsBool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QKSDKUtils.QKCommand arg0 = (QKSDKUtils.QKCommand)ToLua.CheckObject<QKSDKUtils.QKCommand>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			// A stored value that is not a bool makes the cast in GetParamAsBool throw, and the
			// catch turns that into a Lua error. A missing key gives false.
			bool o = QKCommandManager.GetParamAsBool(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetParamAsInt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QKSDKUtils.QKCommand arg0 = (QKSDKUtils.QKCommand)ToLua.CheckObject<QKSDKUtils.QKCommand>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			// A missing key gives 0 rather than an error.
			int o = QKCommandManager.GetParamAsInt(arg0, arg1);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetReturnAsString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QKSDKUtils.QKCommand arg0 = (QKSDKUtils.QKCommand)ToLua.CheckObject<QKSDKUtils.QKCommand>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			string o = QKCommandManager.GetReturnAsString(arg0, arg1);
			// For a present value that is not a string, the helper returns null; a missing key
			// pushes an empty string.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
