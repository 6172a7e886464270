/*
 * Exposes a ToolStatic object to Lua through the tolua binding. Register declares the class table,
 * its methods, three string fields and a read-only Single property, and each static callback below
 * turns one Lua call into one C# call. Every method callback reads the target object from stack
 * slot 1 and its arguments from slot 2 onward, after checking the exact argument count. It calls
 * the matching ToolStatic member and pushes at most one result. A C# exception thrown inside a
 * callback is caught and handed to toluaL_exception, which raises it as a Lua error. Register has
 * to run while the Lua state is being set up, before any script uses ToolStatic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class ToolStaticWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered between BeginClass and EndClass goes into ToolStatic's Lua table,
		// so new bindings must stay inside that pair.
		L.BeginClass(typeof(ToolStatic), typeof(System.Object));
		L.RegFunction("CheckMD5", CheckMD5);
		L.RegFunction("StopG", StopG);
		L.RegFunction("getMd5", getMd5);
		L.RegFunction("EnCodeUTF8", EnCodeUTF8);
		L.RegFunction("GetMd5WithStr", GetMd5WithStr);
		L.RegFunction("GetMD5Hash2", GetMD5Hash2);
		L.RegFunction("GetMd5WithFile", GetMd5WithFile);
		L.RegFunction("testc3", testc3);
		L.RegFunction("testc2", testc2);
		L.RegFunction("testc", testc);
		L.RegFunction("testc4", testc4);
		L.RegFunction("testc5", testc5);
		// New is bound to _CreateToolStatic, so Lua creates instances with ToolStatic.New().
		L.RegFunction("New", _CreateToolStatic);
		// __tostring lets Lua's tostring() print a ToolStatic through ToLua.op_ToString.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("srcStr", get_srcStr, set_srcStr);
		L.RegVar("runStr", get_runStr, set_runStr);
		L.RegVar("tsOldStr", get_tsOldStr, set_tsOldStr);
		// Passing null as the setter makes Single read-only from Lua.
		L.RegVar("Single", get_Single, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native code call this method, which AOT builds such as IL2CPP need for
	/// Lua C callbacks. The returned int is the number of values pushed onto the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateToolStatic(IntPtr L)
	{
		try
		{
			// A dot call passes no arguments, so any value on the stack means a wrong call:
			// ToolStatic.New(5) gives a count of 1 and the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ToolStatic obj = new ToolStatic();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ToolStatic.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckMD5(IntPtr L)
	{
		try
		{
			// Self plus three arguments are required, and any other count raises an error. For
			// example, obj.CheckMD5(a, b, c) written with a dot passes only three values.
			ToLua.CheckArgsCount(L, 4);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			// luaL_checknumber returns a double and the cast to int drops the fraction, so 2.9
			// arrives as 2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// Slot 3 takes any Lua value converted to a C# object, while slot 4 must be a Lua
			// function.
			object arg1 = ToLua.ToVarObject(L, 3);
			LuaFunction arg2 = ToLua.CheckLuaFunction(L, 4);
			System.Int32 o = obj.CheckMD5(arg0,arg1,arg2);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopG(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			System.Int32 o = obj.StopG();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getMd5(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The IEnumerator is pushed to Lua as a plain object; this callback does not iterate
			// it.
			System.Collections.IEnumerator o = obj.getMd5(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnCodeUTF8(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String o = obj.EnCodeUTF8(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMd5WithStr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String o = obj.GetMd5WithStr(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMD5Hash2(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String o = obj.GetMD5Hash2(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMd5WithFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String o = obj.GetMd5WithFile(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int testc3(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			// The test methods take only self and return nothing, so the callback reports 0
			// results.
			obj.testc3();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int testc2(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			obj.testc2();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int testc(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			obj.testc();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int testc4(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			obj.testc4();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int testc5(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ToolStatic obj = (ToolStatic)ToLua.CheckObject<ToolStatic>(L, 1);
			obj.testc5();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_srcStr(IntPtr L)
	{
		// o is declared outside the try so the catch can pass it on. When slot 1 held no object,
		// toluaL_exception can then report the nil-index message instead of the raw exception.
		object o = null;

		try
		{
			// Getters read slot 1 with ToObject and no type check, so a value that is not a
			// ToolStatic fails at the cast and ends in the catch.
			o = ToLua.ToObject(L, 1);
			ToolStatic obj = (ToolStatic)o;
			System.String ret = obj.srcStr;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index srcStr on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_runStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ToolStatic obj = (ToolStatic)o;
			System.String ret = obj.runStr;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index runStr on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tsOldStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ToolStatic obj = (ToolStatic)o;
			System.String ret = obj.tsOldStr;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tsOldStr on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			// Single is static, so the stack is not read and no self argument is needed.
			ToLua.PushObject(L, ToolStatic.Single);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_srcStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ToolStatic obj = (ToolStatic)o;
			// The new value comes from slot 2, and the field changes only after CheckString
			// succeeds.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.srcStr = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index srcStr on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_runStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ToolStatic obj = (ToolStatic)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.runStr = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index runStr on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tsOldStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ToolStatic obj = (ToolStatic)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.tsOldStr = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tsOldStr on a nil value");
		}
	}
}
