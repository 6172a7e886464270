/*
 * Binds the GWFortType enum to Lua in the same way as the other enum wrappers. Register fills a
 * getter-only table with one field per fort type plus IntToEnum. After EndEnum it stores this
 * wrapper's type check and push delegates in the shared trait slots.
 */
using LuaInterface;
using System;

public class GWFortTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(GWFortType));
		L.RegVar("None", GWFortTypeWrap.get_None, null);
		L.RegVar("Fort", GWFortTypeWrap.get_Fort, null);
		L.RegVar("Lair", GWFortTypeWrap.get_Lair, null);
		L.RegVar("Delivery", GWFortTypeWrap.get_Delivery, null);
		L.RegVar("Center", GWFortTypeWrap.get_Center, null);
		L.RegVar("Flag", GWFortTypeWrap.get_Flag, null);
		L.RegVar("Box", GWFortTypeWrap.get_Box, null);
		L.RegFunction("IntToEnum", GWFortTypeWrap.IntToEnum);
		L.EndEnum();
		// These assignments replace whatever delegates the trait slots held before, so calling
		// Register again re-installs the same pair.
		TypeTraits<GWFortType>.Check = new Func<IntPtr, int, bool>(GWFortTypeWrap.CheckType);
		StackTraits<GWFortType>.Push = new Action<IntPtr, GWFortType>(GWFortTypeWrap.Push);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_None(IntPtr L)
	{
		ToLua.Push(L, GWFortType.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Fort(IntPtr L)
	{
		ToLua.Push(L, GWFortType.Fort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Lair(IntPtr L)
	{
		ToLua.Push(L, GWFortType.Lair);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Delivery(IntPtr L)
	{
		ToLua.Push(L, GWFortType.Delivery);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Center(IntPtr L)
	{
		ToLua.Push(L, GWFortType.Center);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Flag(IntPtr L)
	{
		ToLua.Push(L, GWFortType.Flag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Box(IntPtr L)
	{
		ToLua.Push(L, GWFortType.Box);
		return 1;
	}

	private static void Push(IntPtr L, GWFortType arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(GWFortType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The argument at stack index 1 is read as a number and truncated toward zero, so -1.5
		// becomes -1. The cast then wraps the result as a GWFortType without checking it against
		// the declared members.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		GWFortType arg = (GWFortType)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
