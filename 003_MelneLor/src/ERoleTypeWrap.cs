/*
 * Exposes the ERoleType enum to Lua. Register builds a read-only enum table with one getter per
 * member and an IntToEnum converter. It also installs check and push delegates so generic
 * marshalling code can handle ERoleType values.
 */
using System;
using LuaInterface;

public class ERoleTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(ERoleType));
		// Passing a null setter makes each member read-only from Lua; each getter returns 1
		// because it pushes exactly one value.
		L.RegVar("ERT_Self", new LuaCSFunction(ERoleTypeWrap.get_ERT_Self), (LuaCSFunction)null);
		L.RegVar("ERT_RedT", new LuaCSFunction(ERoleTypeWrap.get_ERT_RedT), (LuaCSFunction)null);
		L.RegVar("ERT_BlueT", new LuaCSFunction(ERoleTypeWrap.get_ERT_BlueT), (LuaCSFunction)null);
		L.RegVar("ERT_Banner", new LuaCSFunction(ERoleTypeWrap.get_ERT_Banner), (LuaCSFunction)null);
		L.RegVar("ERT_Box", new LuaCSFunction(ERoleTypeWrap.get_ERT_Box), (LuaCSFunction)null);
		L.RegFunction("IntToEnum", new LuaCSFunction(ERoleTypeWrap.IntToEnum));
		L.EndEnum();
		// Generic code that checks or pushes an ERoleType goes through these delegates.
		LuaInterface.TypeTraits<ERoleType>.Check = new global::System.Func<global::System.IntPtr, int, bool>(ERoleTypeWrap.CheckType);
		StackTraits<ERoleType>.Push = new global::System.Action<global::System.IntPtr, global::ERoleType>(ERoleTypeWrap.Push);
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ERT_Self(IntPtr L)
	{
		ToLua.Push(L, ERoleType.ERT_Self);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ERT_RedT(IntPtr L)
	{
		ToLua.Push(L, ERoleType.ERT_RedT);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ERT_BlueT(IntPtr L)
	{
		ToLua.Push(L, ERoleType.ERT_BlueT);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ERT_Banner(IntPtr L)
	{
		ToLua.Push(L, ERoleType.ERT_Banner);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ERT_Box(IntPtr L)
	{
		ToLua.Push(L, ERoleType.ERT_Box);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The double from Lua is truncated toward zero, so 2.7 becomes 2. The cast does not test
		// whether that number matches a defined member.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		ERoleType o = (ERoleType)num;
		ToLua.Push(L, o);
		return 1;
	}
	private static void Push(IntPtr L, ERoleType arg)
	{
		ToLua.Push(L, arg);
	}
	private static bool CheckType(IntPtr L, int pos)
	{
		// Accepts the argument only if the value at stack slot pos is an ERoleType.
		return TypeChecker.CheckEnumType(typeof(ERoleType), L, pos);
	}
}
