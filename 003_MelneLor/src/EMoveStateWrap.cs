/*
 * Binds the EMoveState enum to Lua: Register builds a read-only table of its three members plus
 * IntToEnum and installs the ToLua check and push hooks for the type.
 */
using System;
using LuaInterface;

public class EMoveStateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(EMoveState));
		L.RegVar("EMS_Wait", get_EMS_Wait, null);
		L.RegVar("EMS_Run", get_EMS_Run, null);
		L.RegVar("EMS_Die", get_EMS_Die, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<EMoveState>.Check = CheckType;
		StackTraits<EMoveState>.Push = Push;
	}

	static void Push(IntPtr L, EMoveState arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(EMoveState), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EMS_Wait(IntPtr L)
	{
		ToLua.Push(L, EMoveState.EMS_Wait);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EMS_Run(IntPtr L)
	{
		ToLua.Push(L, EMoveState.EMS_Run);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EMS_Die(IntPtr L)
	{
		ToLua.Push(L, EMoveState.EMS_Die);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// A fractional argument is truncated, so 1.8 becomes 1, and the cast is not limited to the
		// three registered members.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EMoveState o = (EMoveState)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
