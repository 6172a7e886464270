/*
 * Binds EOccupyState to Lua in the same way. Its three members become getter-only values
 * registered between BeginEnum and EndEnum, and IntToEnum converts a number. The type check and
 * push hooks are installed only after the table is closed.
 */
using System;
using LuaInterface;

public class EOccupyStateWrap
{
    /// <summary>
    /// WrapEnum
    /// </summary>
	public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(EOccupyState));
        L.RegVar("Blue", get_Blue, null);
        L.RegVar("Red", get_Red, null);
        L.RegVar("Other", get_Other, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        TypeTraits<EOccupyState>.Check = CheckType;
        StackTraits<EOccupyState>.Push = Push;
	}

	static void Push(IntPtr L, EOccupyState arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(EOccupyState), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Blue(IntPtr L)
	{
		ToLua.Push(L, EOccupyState.Blue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Red(IntPtr L)
	{
		ToLua.Push(L, EOccupyState.Red);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Other(IntPtr L)
	{
		ToLua.Push(L, EOccupyState.Other);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Truncates the number toward zero and casts it without checking that the result is a
		// defined member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EOccupyState o = (EOccupyState)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
