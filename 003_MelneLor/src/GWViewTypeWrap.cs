/*
 * Publishes the GWViewType enum to Lua, with its four named values as read-only fields and
 * IntToEnum for converting numbers. It also installs hooks into ToLua's generic type check and
 * push, so that other bindings can accept and return GWViewType.
 */
using System;
using LuaInterface;

public class GWViewTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(GWViewType));
		L.RegVar("None", new LuaCSFunction(GWViewTypeWrap.get_None), null);
		L.RegVar("Hold", new LuaCSFunction(GWViewTypeWrap.get_Hold), null);
		L.RegVar("CampPlayer", new LuaCSFunction(GWViewTypeWrap.get_CampPlayer), null);
		L.RegVar("AllCamp", new LuaCSFunction(GWViewTypeWrap.get_AllCamp), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(GWViewTypeWrap.IntToEnum));
		L.EndEnum();
		// These two hooks are set after EndEnum. Generic ToLua code uses them to check a
		// GWViewType on the stack or to push one.
		TypeTraits<GWViewType>.Check = new Func<IntPtr, int, bool>(GWViewTypeWrap.CheckType);
		StackTraits<GWViewType>.Push = new Action<IntPtr, GWViewType>(GWViewTypeWrap.Push);
	}

	private static void Push(IntPtr L, GWViewType arg)
	{
		ToLua.Push(L, arg);
	}

	private static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(GWViewType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_None(IntPtr L)
	{
		ToLua.Push(L, GWViewType.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hold(IntPtr L)
	{
		ToLua.Push(L, GWViewType.Hold);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CampPlayer(IntPtr L)
	{
		ToLua.Push(L, GWViewType.CampPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllCamp(IntPtr L)
	{
		ToLua.Push(L, GWViewType.AllCamp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber returns a double, and the cast truncates toward zero, so 2.9 becomes 2. The
		// number is not compared with the named values, so any int is pushed as a GWViewType.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		GWViewType o = (GWViewType)num;
		ToLua.Push(L, o);
		return 1;
	}
}
