/*
 * Exposes SData_GrowWithLv to Lua through ToLua. Register binds a constructor, Get, getMd5Str and
 * __tostring. Each callback checks the Lua stack, calls the C# method and pushes one result. Any
 * C# exception is turned into a Lua error.
 */
using System;
using LuaInterface;

public class SData_GrowWithLvWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SData_GrowWithLv), typeof(MonoEX.Singleton<SData_GrowWithLv>), null);
		L.RegFunction("Get", Get);
		L.RegFunction("getMd5Str", getMd5Str);
		L.RegFunction("New", _CreateSData_GrowWithLv);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSData_GrowWithLv(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted, and it runs the table-loading constructor
			// again.
			if (count == 0)
			{
				SData_GrowWithLv obj = new SData_GrowWithLv();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_GrowWithLv.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			// The three stack slots are the instance, then id and lv; both numbers are cast to
			// int, so 2.7 becomes 2.
			ToLua.CheckArgsCount(L, 3);
			SData_GrowWithLv obj = (SData_GrowWithLv)ToLua.CheckObject<SData_GrowWithLv>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			System.Single o = obj.Get(arg0, arg1);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getMd5Str(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_GrowWithLv obj = (SData_GrowWithLv)ToLua.CheckObject<SData_GrowWithLv>(L, 1);
			System.Text.StringBuilder o = obj.getMd5Str();
			// The StringBuilder itself is pushed, without converting it to a string.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
