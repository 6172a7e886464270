/*
 * Exposes SData_Id2String to Lua, registered with Singleton<SData_Id2String> as its base type. Get
 * and getMd5Str are instance methods, so the object must be the first argument, as in
 * SData_Id2String.LuaSingle:Get(5). LuaSingle returns the shared instance.
 */
using System;
using LuaInterface;

public class SData_Id2StringWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SData_Id2String), typeof(MonoEX.Singleton<SData_Id2String>));
		L.RegFunction("Get", SData_Id2StringWrap.Get);
		L.RegFunction("getMd5Str", SData_Id2StringWrap.getMd5Str);
		L.RegFunction("New", _CreateSData_Id2String);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// A null setter leaves LuaSingle readable but not assignable from Lua.
		L.RegVar("LuaSingle", get_LuaSingle, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSData_Id2String(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// Builds a separate instance, and its constructor reads the Id2String table again.
				SData_Id2String obj = new SData_Id2String();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_Id2String.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			// Two arguments are needed because the instance comes first and the id second; a dot
			// call with only the id fails this check.
			ToLua.CheckArgsCount(L, 2);
			SData_Id2String obj = (SData_Id2String)ToLua.CheckObject<SData_Id2String>(L, 1);
			Int32 arg0 = (Int32)LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj.Get(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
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
			SData_Id2String obj = (SData_Id2String)ToLua.CheckObject<SData_Id2String>(L, 1);
			System.Text.StringBuilder o = obj.getMd5Str();
			// The StringBuilder reaches Lua as an object, not as a Lua string.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaSingle(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, SData_Id2String.LuaSingle);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
