/*
 * Exposes AI_Object to Lua through the LuaInterface binding. Register must be called on a
 * LuaState; it maps each Lua name to a static callback that checks the Lua stack, calls the C#
 * member and pushes any result. Every callback returns the number of values it pushed. Each one
 * turns a C# exception into a Lua error rather than letting it cross the native boundary.
 */
using System;
using UnityEngine;
using LuaInterface;


public class AI_ObjectWrap
{
	/// <summary>
	/// Registers AI_Object with System.Object as its base. The three properties get getters only,
	/// so assigning them from Lua has no C# setter to call.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AI_Object), typeof(System.Object));
		L.RegFunction("OnJoin", OnJoin);
		L.RegFunction("ResetTime", ResetTime);
		L.RegFunction("ReduceTime", ReduceTime);
		L.RegFunction("ReduceAllTime", ReduceAllTime);
		L.RegFunction("ObtainActionTime", ObtainActionTime);
		L.RegFunction("New", _CreateAI_Object);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegConstant("NormalBrightness", AI_Object.NormalBrightness);
		L.RegConstant("HightBrightness", AI_Object.HightBrightness);
		L.RegVar("CurrTime", get_CurrTime, null);
		L.RegVar("HasNotUsedTime", get_HasNotUsedTime, null);
		L.RegVar("NotUsedTime", get_NotUsedTime, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAI_Object(IntPtr L)
	{
		try
		{
			// The constructor accepts only a call with no arguments. Any other count raises a Lua
			// error instead of building an object.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AI_Object obj = new AI_Object();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AI_Object.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnJoin(IntPtr L)
	{
		try
		{
			// Slot 1 is the receiver, so 3 means self, a battlefield and the join time. A wrong
			// count or wrong types are rejected before OnJoin runs.
			ToLua.CheckArgsCount(L, 3);
			AI_Object obj = (AI_Object)ToLua.CheckObject<AI_Object>(L, 1);
			AI_Battlefield arg0 = (AI_Battlefield)ToLua.CheckObject<AI_Battlefield>(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.OnJoin(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_Object obj = (AI_Object)ToLua.CheckObject<AI_Object>(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ResetTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReduceTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AI_Object obj = (AI_Object)ToLua.CheckObject<AI_Object>(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ReduceTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReduceAllTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AI_Object obj = (AI_Object)ToLua.CheckObject<AI_Object>(L, 1);
			obj.ReduceAllTime();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ObtainActionTime(IntPtr L)
	{
		try
		{
			// The number in slot 2 is required and checked here, although
			// AI_Object.ObtainActionTime ignores it.
			ToLua.CheckArgsCount(L, 2);
			AI_Object obj = (AI_Object)ToLua.CheckObject<AI_Object>(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ObtainActionTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrTime(IntPtr L)
	{
		// o is declared outside the try block so the catch can hand it to toluaL_exception. The
		// error can then tell a nil receiver apart from a failure inside the getter, such as
		// HasNotUsedTime reading an unset battlefield.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AI_Object obj = (AI_Object)o;
			float ret = obj.CurrTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurrTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasNotUsedTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AI_Object obj = (AI_Object)o;
			bool ret = obj.HasNotUsedTime;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HasNotUsedTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotUsedTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AI_Object obj = (AI_Object)o;
			float ret = obj.NotUsedTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NotUsedTime on a nil value");
		}
	}
}
