/*
 * Publishes GWSpeedUpType to Lua as a read-only table with four named values and IntToEnum. It
 * then registers the check and push delegates that generic binding code uses for this enum.
 */
using LuaInterface;
using System;

public class GWSpeedUpTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(GWSpeedUpType));
		L.RegVar("None", GWSpeedUpTypeWrap.get_None, null);
		L.RegVar("Hold", GWSpeedUpTypeWrap.get_Hold, null);
		L.RegVar("CampPlayer", GWSpeedUpTypeWrap.get_CampPlayer, null);
		L.RegVar("AllCamp", GWSpeedUpTypeWrap.get_AllCamp, null);
		L.RegFunction("IntToEnum", GWSpeedUpTypeWrap.IntToEnum);
		L.EndEnum();
		TypeTraits<GWSpeedUpType>.Check = new Func<IntPtr, int, bool>(GWSpeedUpTypeWrap.CheckType);
		StackTraits<GWSpeedUpType>.Push = new Action<IntPtr, GWSpeedUpType>(GWSpeedUpTypeWrap.Push);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_None(IntPtr L)
	{
		ToLua.Push(L, GWSpeedUpType.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hold(IntPtr L)
	{
		ToLua.Push(L, GWSpeedUpType.Hold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CampPlayer(IntPtr L)
	{
		ToLua.Push(L, GWSpeedUpType.CampPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllCamp(IntPtr L)
	{
		ToLua.Push(L, GWSpeedUpType.AllCamp);
		return 1;
	}

	private static void Push(IntPtr L, GWSpeedUpType arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(GWSpeedUpType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Truncates the first argument to an int and casts it straight to the enum, so 3.7 yields
		// the value 3 and undeclared numbers pass through unchanged.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		GWSpeedUpType arg = (GWSpeedUpType)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
