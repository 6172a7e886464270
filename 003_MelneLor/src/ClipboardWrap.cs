/*
 * Publishes the static Clipboard class to Lua as a library named Clipboard. Its callbacks check
 * argument counts and forward to the Java-backed methods.
 */
using System;
using LuaInterface;

public class ClipboardWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("Clipboard");
		L.RegFunction("GetText", new LuaCSFunction(GetText));
		L.RegFunction("SetText", new LuaCSFunction(SetText));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetText(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			string o = Clipboard.GetText();
			// Pushes the clipboard text as one Lua string, which is empty when nothing could be
			// read.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetText(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			Clipboard.SetText(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
