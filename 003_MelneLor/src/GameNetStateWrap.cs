/*
 * Exposes the GameNetState enum to Lua. Register builds an enum table whose five read-only fields
 * each push their constant, and adds IntToEnum to turn numbers into values. It also installs
 * CheckType and Push as the generic type-check and push hooks for GameNetState. Register must run
 * on the LuaState before any Lua script reads these fields.
 */
using LuaInterface;
using System;
public class GameNetStateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(GameNetState));
		// Passing null as the setter makes each field read-only from Lua.
		L.RegVar("None", get_None, null);
		L.RegVar("Linking", get_Linking, null);
		L.RegVar("Checking", get_Checking, null);
		L.RegVar("Working", get_Working, null);
		L.RegVar("Idleing", get_Idleing, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These hooks make generic ToLua calls for GameNetState use the enum-specific check and
		// push.
		TypeTraits<GameNetState>.Check = CheckType;
		StackTraits<GameNetState>.Push = Push;
	}

	static void Push(IntPtr L, GameNetState arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(GameNetState), L, pos);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, GameNetState.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Linking(IntPtr L)
	{
		ToLua.Push(L, GameNetState.Linking);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Checking(IntPtr L)
	{
		ToLua.Push(L, GameNetState.Checking);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Working(IntPtr L)
	{
		ToLua.Push(L, GameNetState.Working);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Idleing(IntPtr L)
	{
		ToLua.Push(L, GameNetState.Idleing);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number at stack slot 1 is truncated toward zero and cast as is, so 2.7 becomes
		// 2, and an integer matching no named member still yields a GameNetState value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		GameNetState o = (GameNetState)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
