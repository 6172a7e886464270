/*
 * Exposes the SoldierType enum to Lua in the same way. Read-only getters for each member and an
 * IntToEnum converter go into one enum table. Check and Push hooks are then installed for generic
 * ToLua calls.
 */
using System;
using LuaInterface;

public class SoldierTypeWrap
{

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, SoldierType.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Dao(IntPtr L)
	{
		ToLua.Push(L, SoldierType.Dao);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Qiang(IntPtr L)
	{
		ToLua.Push(L, SoldierType.Qiang);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Qi(IntPtr L)
	{
		ToLua.Push(L, SoldierType.Qi);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Gong(IntPtr L)
	{
		ToLua.Push(L, SoldierType.Gong);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Fa(IntPtr L)
	{
		ToLua.Push(L, SoldierType.Fa);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ZhangAi(IntPtr L)
	{
		ToLua.Push(L, SoldierType.ZhangAi);
		return 1;
	}

	/// <summary>
	/// The Lua number is truncated to int (3.9 gives 3), and that int is cast to SoldierType
	/// without checking that the value is a named member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		SoldierType o = (SoldierType)arg0;
		ToLua.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Registration must sit between BeginEnum and EndEnum so that every name lands in the
	/// SoldierType table.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(SoldierType));
		L.RegVar("None", get_None, null);
		L.RegVar("Dao", get_Dao, null);
		L.RegVar("Qiang", get_Qiang, null);
		L.RegVar("Qi", get_Qi, null);
		L.RegVar("Gong", get_Gong, null);
		L.RegVar("Fa", get_Fa, null);
		L.RegVar("ZhangAi", get_ZhangAi, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// After this, ToLua code that is generic over SoldierType checks and pushes values through
		// CheckType and Push.
		TypeTraits<SoldierType>.Check = CheckType;
		StackTraits<SoldierType>.Push = Push;
	}

	static void Push(IntPtr L, SoldierType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(SoldierType), L, pos);
	}
}
