/*
 * Registers LuaJNIParam with Lua. New packs all the call arguments into a LuaJNIParam,
 * JNIValueArray pushes its jvalue array back to Lua as an array, and Dispose releases the JNI
 * arguments. Lua code has to call Dispose itself after the JNI call.
 */
using System;
using UnityEngine;
using SevenZip;
using LuaInterface;

public class LuaJNIParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaJNIParam), typeof(System.Object));
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateLuaJNIParam);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("JNIValueArray", get_JNIValueArray, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaJNIParam(IntPtr L)
	{
		try
		{
			// Every value from slot 1 up to the top of the stack becomes a constructor argument,
			// e.g. LuaJNIParam.New(1, "a") gives count 2 and two jvalues.
			int count = LuaDLL.lua_gettop(L);

			if (TypeChecker.CheckParamsType<object>(L, 1, count))
			{
				System.Object[] objs = ToLua.ToParamsObject(L, 1, count);
				LuaJNIParam obj = new LuaJNIParam(objs);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaJNIParam.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted, the instance itself, as in obj:Dispose().
			ToLua.CheckArgsCount(L, 1);
			LuaJNIParam obj = (LuaJNIParam)ToLua.CheckObject<LuaJNIParam>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_JNIValueArray(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check, so a nil or wrong receiver fails in the cast or the
			// property read, and the catch passes o and an index-on-nil message to
			// toluaL_exception.
			o = ToLua.ToObject(L, 1);
			LuaJNIParam obj = (LuaJNIParam)o;
			jvalue[] ret = obj.JNIValueArray;
			ToLua.Push(L, (Array)ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index JNIValueArray on a nil value");
		}
	}
}
