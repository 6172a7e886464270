/*
 * Registers jiangjuntaCmp with Lua, exposing ChangeMehu, equality and tostring; each callback
 * checks its argument count and turns exceptions into Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class jiangjuntaCmpWrap
{
	/// <summary>
	/// Wrapper function utilized to register class libraries
	/// </summary>
	/// <param name="L">Lua state</param>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(jiangjuntaCmp), typeof(MonoBehaviour));
		L.RegFunction("ChangeMehu", ChangeMehu);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMehu(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			jiangjuntaCmp obj = (jiangjuntaCmp)ToLua.CheckObject<jiangjuntaCmp>(L, 1);
			// The Lua number is truncated to int, so 1.7 becomes 1 and enters, while 2 or 0.5 take
			// the exit path.
			int isstart = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ChangeMehu(isstart);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object equality, so a destroyed object compares equal to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
