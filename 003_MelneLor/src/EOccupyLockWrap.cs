/*
 * Exposes the EOccupyLock enum to Lua. Register opens an enum table, adds its four members as
 * read-only values with null setters, adds an IntToEnum converter and closes the table. It then
 * installs this type's check and push hooks so generic binding code can validate and push
 * EOccupyLock values.
 */
using System;
using LuaInterface;

public class EOccupyLockWrap
{
    /// <summary>
    /// WrapEnum
    /// </summary>
	public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(EOccupyLock));
        L.RegVar("Lock", get_Lock, null);
        L.RegVar("Blue", get_Blue, null);
        L.RegVar("Red", get_Red, null);
        L.RegVar("Other", get_Other, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        TypeTraits<EOccupyLock>.Check = CheckType;
        StackTraits<EOccupyLock>.Push = Push;
	}

	static void Push(IntPtr L, EOccupyLock arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(EOccupyLock), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Lock(IntPtr L)
	{
		ToLua.Push(L, EOccupyLock.Lock);
		// Returning 1 tells Lua that the getter pushed exactly one result.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Blue(IntPtr L)
	{
		ToLua.Push(L, EOccupyLock.Blue);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Red(IntPtr L)
	{
		ToLua.Push(L, EOccupyLock.Red);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Other(IntPtr L)
	{
		ToLua.Push(L, EOccupyLock.Other);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Argument 1 is read as a Lua number and truncated, so 2.9 becomes 2. The cast checks no
		// range, so an integer outside the members still yields an EOccupyLock.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EOccupyLock o = (EOccupyLock)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
