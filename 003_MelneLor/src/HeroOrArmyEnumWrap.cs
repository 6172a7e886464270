/*
 * Publishes HeroOrArmyEnum to Lua: its three values as read-only members, an IntToEnum converter,
 * and type-check and push hooks for this enum.
 */
using System;
using LuaInterface;
using UnityEngine;

public class HeroOrArmyEnumWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(HeroOrArmyEnum));
		// The null setter makes each value read-only from Lua.
		L.RegVar("Hero", get_Hero, null);
		L.RegVar("Soldiers", get_Soldiers, null);
		L.RegVar("HeroAndSoldiers", get_HeroAndSoldiers, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These hooks route ToLua's generic checks and pushes of HeroOrArmyEnum through CheckType
		// and Push.
		TypeTraits<HeroOrArmyEnum>.Check = CheckType;
		StackTraits<HeroOrArmyEnum>.Push = Push;
	}

	private static void Push(IntPtr L, HeroOrArmyEnum arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(HeroOrArmyEnum), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hero(IntPtr L)
	{
		ToLua.Push(L, HeroOrArmyEnum.Hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Soldiers(IntPtr L)
	{
		ToLua.Push(L, HeroOrArmyEnum.Soldiers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroAndSoldiers(IntPtr L)
	{
		ToLua.Push(L, HeroOrArmyEnum.HeroAndSoldiers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 for a non-number argument and the cast drops fractions, so 1.9
		// gives 1. Any int is accepted, so 7 yields (HeroOrArmyEnum)7 even if no member has that
		// value.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		HeroOrArmyEnum arg = (HeroOrArmyEnum)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
