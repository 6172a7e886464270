/*
 * Exposes the GPInfoType enum to Lua through ToLua: Register brackets four read-only values and an
 * IntToEnum function between BeginEnum and EndEnum, then installs the type's check and push hooks
 * so values can cross between C# and Lua.
 */
using System;
using LuaInterface;

public class GPInfoTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(GPInfoType));
		L.RegVar("GPIT_Level", get_GPIT_Level, null);
		L.RegVar("GPIT_Power", get_GPIT_Power, null);
		L.RegVar("GPIT_Team_hp", get_GPIT_Team_hp, null);
		L.RegVar("GPIT_Fatigue", get_GPIT_Fatigue, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<GPInfoType>.Check = CheckType;
		StackTraits<GPInfoType>.Push = Push;
	}

	static void Push(IntPtr L, GPInfoType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(GPInfoType), L, pos);
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GPIT_Level(IntPtr L)
	{
		ToLua.Push(L, GPInfoType.GPIT_Level);
		// Returns the number of values pushed onto the Lua stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GPIT_Power(IntPtr L)
	{
		ToLua.Push(L, GPInfoType.GPIT_Power);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GPIT_Team_hp(IntPtr L)
	{
		ToLua.Push(L, GPInfoType.GPIT_Team_hp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GPIT_Fatigue(IntPtr L)
	{
		ToLua.Push(L, GPInfoType.GPIT_Fatigue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated to int, and the cast does not check for a defined member, so
		// 99 yields GPInfoType 99.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		GPInfoType o = (GPInfoType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
