/*
 * Registers AnimationEventsTrigger with Lua as a MonoBehaviour subclass. It exposes equality,
 * tostring and the static OnCallEvent delegate as a readable and writable variable, so Lua can
 * install the handler that every trigger instance calls.
 */
#pragma warning disable 414

using System;
using UnityEngine;
using LuaInterface;


public class AnimationEventsTriggerWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnCallEvent(IntPtr L)
	{
		try
		{
			ToLua.Push(L, AnimationEventsTrigger.OnCallEvent);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnCallEvent(IntPtr L)
	{
		try
		{
			// The new value is read from stack slot 2, and CheckDelegate converts a Lua function
			// into the Action type. Setting it replaces any previous handler for every trigger
			// instance.
			System.Action<UnityEngine.GameObject,System.String> arg0 = (System.Action<UnityEngine.GameObject, System.String>)ToLua.CheckDelegate<System.Action<UnityEngine.GameObject,System.String>>(L, 2);
			AnimationEventsTrigger.OnCallEvent = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AnimationEventsTrigger), typeof(UnityEngine.MonoBehaviour));
		 L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("OnCallEvent", get_OnCallEvent, set_OnCallEvent);
		L.EndClass();
	}
}
