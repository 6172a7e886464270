/*
 * Exposes the IdentityType enum to Lua as a table of named values plus an IntToEnum converter. It
 * also installs the check and push hooks that generic ToLua code uses for this enum. Register has
 * to run before Lua reads these names or generic code checks or pushes an IdentityType.
 */
using System;
using LuaInterface;

public class IdentityTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(IdentityType));
		// A null setter leaves each name read-only from Lua. Each getter pushes one fixed enum
		// value.
		L.RegVar("Building", new LuaCSFunction(IdentityTypeWrap.get_Building), null);
		L.RegVar("NPC", new LuaCSFunction(IdentityTypeWrap.get_NPC), null);
		L.RegVar("Player", new LuaCSFunction(IdentityTypeWrap.get_Player), null);
		L.RegVar("Monster", new LuaCSFunction(IdentityTypeWrap.get_Monster), null);
		L.RegVar("Reward", new LuaCSFunction(IdentityTypeWrap.get_Reward), null);
		L.RegVar("ChouJiangTalk", new LuaCSFunction(IdentityTypeWrap.get_ChouJiangTalk), null);
		L.RegVar("RandomEvent", new LuaCSFunction(IdentityTypeWrap.get_RandomEvent), null);
		L.RegVar("Protal", new LuaCSFunction(IdentityTypeWrap.get_Protal), null);
		L.RegVar("BarrierWall", new LuaCSFunction(IdentityTypeWrap.get_BarrierWall), null);
		L.RegVar("LessonPos", new LuaCSFunction(IdentityTypeWrap.get_LessonPos), null);
		L.RegVar("BossMonster", new LuaCSFunction(IdentityTypeWrap.get_BossMonster), null);
		L.RegVar("Task", new LuaCSFunction(IdentityTypeWrap.get_Task), null);
		L.RegVar("EFBAward", new LuaCSFunction(IdentityTypeWrap.get_EFBAward), null);
		L.RegVar("EFBMonster", new LuaCSFunction(IdentityTypeWrap.get_EFBMonster), null);
		L.RegVar("EFBProtal", new LuaCSFunction(IdentityTypeWrap.get_EFBProtal), null);
		L.RegVar("EFBShop", new LuaCSFunction(IdentityTypeWrap.get_EFBShop), null);
		// IntToEnum lets Lua turn a plain number into an IdentityType value.
		L.RegFunction("IntToEnum", new LuaCSFunction(IdentityTypeWrap.IntToEnum));
		L.EndEnum();
		// These two hooks let generic ToLua code test a stack slot for an IdentityType and push
		// one through this wrapper.
		TypeTraits<IdentityType>.Check = new Func<IntPtr, int, bool>(IdentityTypeWrap.CheckType);
		StackTraits<IdentityType>.Push = new Action<IntPtr, IdentityType>(IdentityTypeWrap.Push);
	}

	/// <summary>
	/// Installed as the StackTraits push and forwards the value to ToLua.Push.
	/// </summary>
	private static void Push(IntPtr L, IdentityType arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		// Installed as the TypeTraits check; it returns whether the value at pos passes
		// TypeChecker's enum test for IdentityType.
		return TypeChecker.CheckEnumType(typeof(IdentityType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Building(IntPtr L)
	{
		// Every getter returns 1, the number of values it pushed onto the Lua stack.
		ToLua.Push(L, IdentityType.Building);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NPC(IntPtr L)
	{
		ToLua.Push(L, IdentityType.NPC);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Player(IntPtr L)
	{
		ToLua.Push(L, IdentityType.Player);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Monster(IntPtr L)
	{
		ToLua.Push(L, IdentityType.Monster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Reward(IntPtr L)
	{
		ToLua.Push(L, IdentityType.Reward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChouJiangTalk(IntPtr L)
	{
		ToLua.Push(L, IdentityType.ChouJiangTalk);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RandomEvent(IntPtr L)
	{
		ToLua.Push(L, IdentityType.RandomEvent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Protal(IntPtr L)
	{
		ToLua.Push(L, IdentityType.Protal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BarrierWall(IntPtr L)
	{
		ToLua.Push(L, IdentityType.BarrierWall);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LessonPos(IntPtr L)
	{
		ToLua.Push(L, IdentityType.LessonPos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BossMonster(IntPtr L)
	{
		ToLua.Push(L, IdentityType.BossMonster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Task(IntPtr L)
	{
		ToLua.Push(L, IdentityType.Task);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EFBAward(IntPtr L)
	{
		ToLua.Push(L, IdentityType.EFBAward);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EFBMonster(IntPtr L)
	{
		ToLua.Push(L, IdentityType.EFBMonster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EFBProtal(IntPtr L)
	{
		ToLua.Push(L, IdentityType.EFBProtal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EFBShop(IntPtr L)
	{
		ToLua.Push(L, IdentityType.EFBShop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for a value that is not a number, and the cast truncates, so 3.7
		// gives 3.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		// Any int is cast without checking that it names a member, so a number outside the named
		// values is still pushed as an IdentityType.
		IdentityType arg = (IdentityType)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
