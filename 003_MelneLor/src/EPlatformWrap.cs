/*
 * Makes EPlatform readable from Lua. Register adds PC, Android and IOS as getter-only values plus
 * IntToEnum, then sets the TypeTraits check and StackTraits push hooks used when this enum crosses
 * between C# and Lua.
 */
using System;
using LuaInterface;

public class EPlatformWrap
{
    /// <summary>
    /// WrapEnum
    /// </summary>
	public static void Register(LuaState L)
    {
        L.BeginEnum(typeof(EPlatform));
        L.RegVar("PC", get_PC, null);
        L.RegVar("Android", get_Android, null);
        L.RegVar("IOS", get_IOS, null);
        L.RegFunction("IntToEnum", IntToEnum);
        L.EndEnum();
        TypeTraits<EPlatform>.Check = CheckType;
        StackTraits<EPlatform>.Push = Push;
	}

	static void Push(IntPtr L, EPlatform arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(EPlatform), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PC(IntPtr L)
	{
		ToLua.Push(L, EPlatform.PC);
		// Returning 1 tells Lua that one value was pushed as the result.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Android(IntPtr L)
	{
		ToLua.Push(L, EPlatform.Android);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IOS(IntPtr L)
	{
		ToLua.Push(L, EPlatform.IOS);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Any number is accepted: 1.5 becomes 1, and an undefined integer still casts.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		EPlatform o = (EPlatform)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
