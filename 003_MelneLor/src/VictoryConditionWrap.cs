/*
 * Exposes the VictoryCondition enum to Lua through the ToLua binding layer. Register opens an enum
 * table on the LuaState and gives each of the seven members a read-only getter. It also adds an
 * IntToEnum converter, closes the table, and installs CheckType and Push as the shared type-check
 * and push hooks for VictoryCondition. Each getter pushes one constant and returns 1.
 */
using System;
using LuaInterface;

public class VictoryConditionWrap
{
	private static LuaCSFunction enemyAllHeroDieGetter;
	private static LuaCSFunction enemyAllArmyDieGetter;
	private static LuaCSFunction killSBGetter;
	private static LuaCSFunction overtimeGetter;
	private static LuaCSFunction selfAllHeroDieGetter;
	private static LuaCSFunction selfAllArmyDieGetter;
	private static LuaCSFunction bossDieGetter;
	private static LuaCSFunction intToEnumFunction;
	private static Func<IntPtr, int, bool> checkTypeHandler;
	private static Action<IntPtr, VictoryCondition> pushHandler;

	public static void Register(LuaState L)
	{
		// Every RegVar and RegFunction call between BeginEnum and EndEnum attaches to this enum's
		// table, so the order matters.
		L.BeginEnum(typeof(VictoryCondition));
		// A null setter makes the member read-only from Lua.
		L.RegVar("EnemyAllHeroDie", get_EnemyAllHeroDie, null);
		L.RegVar("EnemyAllArmyDie", get_EnemyAllArmyDie, null);
		L.RegVar("KillSB", get_KillSB, null);
		L.RegVar("Overtime", get_Overtime, null);
		L.RegVar("SelfAllHeroDie", get_SelfAllHeroDie, null);
		L.RegVar("SelfAllArmyDie", get_SelfAllArmyDie, null);
		L.RegVar("BossDie", get_BossDie, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// After these hooks are set, generic ToLua code that checks or pushes a VictoryCondition
		// goes through this class.
		TypeTraits<VictoryCondition>.Check = CheckType;
		StackTraits<VictoryCondition>.Push = Push;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnemyAllHeroDie(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.EnemyAllHeroDie);
		// The return value is how many results were left on the Lua stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnemyAllArmyDie(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.EnemyAllArmyDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_KillSB(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.KillSB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Overtime(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.Overtime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelfAllHeroDie(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.SelfAllHeroDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelfAllArmyDie(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.SelfAllArmyDie);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BossDie(IntPtr L)
	{
		ToLua.Push(L, VictoryCondition.BossDie);
		return 1;
	}

	private static void Push(IntPtr L, VictoryCondition arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(VictoryCondition), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Argument 1 is read as a double and cast to int, which truncates toward zero, so 2.9
		// becomes 2.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		// The C# enum cast does not validate, so a number matching no member still yields a
		// VictoryCondition with that value.
		VictoryCondition obj = (VictoryCondition)num;
		ToLua.Push(L, obj);
		return 1;
	}
}
