/*
 * Registers ClipboardManager with Lua through ToLua. Besides equality and string conversion, it
 * binds CopyToClipboard as a function taking exactly one string and returning nothing. Any
 * exception is converted into a Lua error.
 */
using System;
using LuaInterface;

public class ClipboardManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ClipboardManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CopyToClipboard", new LuaCSFunction(CopyToClipboard));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CopyToClipboard(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			ClipboardManager.CopyToClipboard(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded equality makes a destroyed object equal to null.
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
