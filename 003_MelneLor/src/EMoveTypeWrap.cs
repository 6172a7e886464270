/*
 * Binds the EMoveType enum to Lua: Register fills a read-only table with its three members and
 * IntToEnum, then sets the ToLua check and push hooks for the type.
 */
using System;
using LuaInterface;

public class EMoveTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(EMoveType));
		L.RegVar("MT_Start", get_MT_Start, null);
		L.RegVar("MT_Stop", get_MT_Stop, null);
		L.RegVar("MT_HeartBeat", get_MT_HeartBeat, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<EMoveType>.Check = CheckType;
		StackTraits<EMoveType>.Push = Push;
	}

	static void Push(IntPtr L, EMoveType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(EMoveType), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MT_Start(IntPtr L)
	{
		ToLua.Push(L, EMoveType.MT_Start);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MT_Stop(IntPtr L)
	{
		ToLua.Push(L, EMoveType.MT_Stop);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MT_HeartBeat(IntPtr L)
	{
		ToLua.Push(L, EMoveType.MT_HeartBeat);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The double from argument 1 is cut toward zero, so 2.9 becomes 2, and any resulting
		// integer is cast and pushed without checking it against the members.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EMoveType o = (EMoveType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
