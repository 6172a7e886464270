/*
 * Exposes FightNpcEvent.TriggerType to Lua as a read-only enum table with one getter per member
 * and an IntToEnum converter. It then installs Push and CheckType into tolua's generic per-type
 * slots, so other bindings can move this enum across the Lua stack. Register must run before Lua
 * reads these names.
 */
using System;
using LuaInterface;

public class FightNpcEvent_TriggerTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(FightNpcEvent.TriggerType));
		L.RegVar("Time", get_Time, null);
		L.RegVar("HeroDie", get_HeroDie, null);
		L.RegVar("SDRelease", get_SDRelease, null);
		L.RegVar("SoldiersNum", get_SoldiersNum, null);
		L.RegVar("SoldiersDieNum", get_SoldiersDieNum, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<FightNpcEvent.TriggerType>.Check = CheckType;
		StackTraits<FightNpcEvent.TriggerType>.Push = Push;
	}

	static void Push(IntPtr L, FightNpcEvent.TriggerType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(FightNpcEvent.TriggerType), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Time(IntPtr L)
	{
		ToLua.Push(L, FightNpcEvent.TriggerType.Time);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroDie(IntPtr L)
	{
		ToLua.Push(L, FightNpcEvent.TriggerType.HeroDie);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SDRelease(IntPtr L)
	{
		ToLua.Push(L, FightNpcEvent.TriggerType.SDRelease);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoldiersNum(IntPtr L)
	{
		ToLua.Push(L, FightNpcEvent.TriggerType.SoldiersNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoldiersDieNum(IntPtr L)
	{
		ToLua.Push(L, FightNpcEvent.TriggerType.SoldiersDieNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Non-numeric input reads as 0 and fractions truncate, so 2 yields HeroDie. Because the
		// cast does not validate, 0 or 6 yield values with no named member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		FightNpcEvent.TriggerType o = (FightNpcEvent.TriggerType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
