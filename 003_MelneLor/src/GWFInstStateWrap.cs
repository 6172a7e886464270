/*
 * Exposes the GWFInstState enum to Lua. Register builds a read-only enum table whose fields each
 * push one state, adds IntToEnum, and closes the table. It then installs CheckType and Push in the
 * generic TypeTraits and StackTraits slots, so other bindings can test for and push this enum
 * through those delegates.
 */
using LuaInterface;
using System;

public class GWFInstStateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(GWFInstState));
		// Passing null as the setter registers no write callback, so each field can only be read.
		L.RegVar("None", GWFInstStateWrap.get_None, null);
		L.RegVar("Opening", GWFInstStateWrap.get_Opening, null);
		L.RegVar("PrepareWar", GWFInstStateWrap.get_PrepareWar, null);
		L.RegVar("Fighting", GWFInstStateWrap.get_Fighting, null);
		L.RegVar("Settlement", GWFInstStateWrap.get_Settlement, null);
		L.RegVar("FightOver", GWFInstStateWrap.get_FightOver, null);
		L.RegVar("Resetting", GWFInstStateWrap.get_Resetting, null);
		L.RegVar("Closeing", GWFInstStateWrap.get_Closeing, null);
		L.RegFunction("IntToEnum", GWFInstStateWrap.IntToEnum);
		L.EndEnum();
		TypeTraits<GWFInstState>.Check = new Func<IntPtr, int, bool>(GWFInstStateWrap.CheckType);
		StackTraits<GWFInstState>.Push = new Action<IntPtr, GWFInstState>(GWFInstStateWrap.Push);
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a callback under
	/// ahead-of-time compilation; returning 1 tells Lua that one value was left on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_None(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Opening(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.Opening);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PrepareWar(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.PrepareWar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Fighting(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.Fighting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Settlement(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.Settlement);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FightOver(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.FightOver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Resetting(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.Resetting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Closeing(IntPtr L)
	{
		ToLua.Push(L, GWFInstState.Closeing);
		return 1;
	}

	private static void Push(IntPtr L, GWFInstState arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(GWFInstState), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The int cast truncates the Lua number, so 2.9 becomes 2. The enum cast accepts any
		// integer, not only declared states, so 99 is pushed as a GWFInstState holding 99.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		GWFInstState arg = (GWFInstState)num;
		ToLua.Push(L, arg);
		return 1;
	}
}
