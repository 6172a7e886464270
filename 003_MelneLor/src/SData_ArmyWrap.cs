/*
 * Exposes SData_Army to Lua through tolua. Register declares the class with its singleton base,
 * binds each wrapper under its Lua name and adds the ZhaomuArmys property. Each wrapper reads
 * arguments from the Lua stack, calls the matching SData_Army member and returns the number of
 * values it pushed back, 0 or 1. A C# exception is handed to toluaL_exception instead of escaping
 * into native code. Register must run on a LuaState before scripts can use these names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;

/// <summary>
/// Army表
/// </summary>
public class SData_ArmyWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar between BeginClass and EndClass attaches to the SData_Army
		// class table.
		L.BeginClass(typeof(SData_Army), typeof(MonoEX.Singleton<SData_Army>));
		L.RegFunction("GetALLNormalArmy", GetALLNormalArmy);
		L.RegFunction("Get", Get);
		L.RegFunction("BuildLinks", BuildLinks);
		L.RegFunction("getMd5Str", getMd5Str);
		L.RegFunction("New", _CreateSData_Army);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("ZhaomuArmys", get_ZhaomuArmys, set_ZhaomuArmys);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSData_Army(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an instance; any argument raises a Lua error.
			if (count == 0)
			{
				SData_Army obj = new SData_Army();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_Army.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetALLNormalArmy(IntPtr L)
	{
		try
		{
			// One argument means only the SData_Army instance itself, as in a colon call from Lua.
			ToLua.CheckArgsCount(L, 1);
			SData_Army obj = (SData_Army)ToLua.CheckObject<SData_Army>(L, 1);
			System.Collections.Generic.List<int> o = obj.GetALLNormalArmy();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SData_Army obj = (SData_Army)ToLua.CheckObject<SData_Army>(L, 1);
			// Lua numbers arrive as doubles, and the cast truncates, so 3.9 looks up ID 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			ArmyInfo o = obj.Get(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BuildLinks(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_Army obj = (SData_Army)ToLua.CheckObject<SData_Army>(L, 1);
			obj.BuildLinks();
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getMd5Str(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_Army obj = (SData_Army)ToLua.CheckObject<SData_Army>(L, 1);
			System.Text.StringBuilder o = obj.getMd5Str();
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZhaomuArmys(IntPtr L)
	{
		object o = null;

		try
		{
			// The instance is taken without a type check; if it is nil, the access throws and the
			// message below is attached.
			o = ToLua.ToObject(L, 1);
			SData_Army obj = (SData_Army)o;
			System.Collections.Generic.List<ArmyInfo> ret = obj.ZhaomuArmys;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhaomuArmys on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZhaomuArmys(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SData_Army obj = (SData_Army)o;
			// CheckObject accepts only a List<ArmyInfo> as the new value.
			System.Collections.Generic.List<ArmyInfo> arg0 = (System.Collections.Generic.List<ArmyInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<ArmyInfo>));
			obj.ZhaomuArmys = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhaomuArmys on a nil value");
		}
	}
}
