/*
 * Publishes the FightType enum to Lua as read-only named values plus an IntToEnum converter.
 * Register also installs type-check and push hooks so that generic ToLua code can recognise and
 * push FightType values.
 */
using LuaInterface;
using System;

public class FightTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(FightType));
		// Passing null as the setter makes each enum value read-only from Lua.
		L.RegVar("Tuiguan", get_Tuiguan, null);
		L.RegVar("BingTa", get_BingTa, null);
		L.RegVar("LianYing", get_LianYing, null);
		L.RegVar("Gonghui", get_Gonghui, null);
		L.RegVar("Kuafu", get_Kuafu, null);
		L.RegVar("Other", get_Other, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These static hooks route generic argument checks and pushes for FightType to CheckType
		// and Push below.
		TypeTraits<FightType>.Check = CheckType;
		StackTraits<FightType>.Push = Push;
	}

	static void Push(IntPtr L, FightType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(FightType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Tuiguan(IntPtr L)
	{
		ToLua.Push(L, FightType.Tuiguan);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BingTa(IntPtr L)
	{
		ToLua.Push(L, FightType.BingTa);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LianYing(IntPtr L)
	{
		ToLua.Push(L, FightType.LianYing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gonghui(IntPtr L)
	{
		ToLua.Push(L, FightType.Gonghui);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Kuafu(IntPtr L)
	{
		ToLua.Push(L, FightType.Kuafu);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Other(IntPtr L)
	{
		ToLua.Push(L, FightType.Other);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber does not validate its argument; a non-number gives 0. The int cast accepts
		// any integer, including ones that match no named member, and fractions are truncated.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		FightType o = (FightType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
