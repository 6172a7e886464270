/*
 * Exposes ClSLoadPacket to Lua through tolua. Register declares the class, its methods and one
 * getter/setter pair per public field. Each static callback reads its arguments off the Lua stack,
 * calls into the object and returns how many values it pushed. Every callback catches exceptions
 * and turns them into Lua errors, so no exception crosses the native boundary.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ClSLoadPacketWrap
{
	static public void Register(LuaState L)
	{
		// Registration must sit between BeginClass and EndClass. The names given here are the keys
		// Lua code uses, so renaming one breaks its Lua callers.
		L.BeginClass(typeof(ClSLoadPacket), typeof(System.Object), null);
		L.RegFunction("LoadPackets", LoadPackets);
		L.RegFunction("Dispose", Dispose);
		// New is mapped to the constructor wrapper, so Lua writes ClSLoadPacket.New(tag, names,
		// obj, fn).
		L.RegFunction("New", _CreateClSLoadPacket);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("TagName", get_TagName, set_TagName);
		L.RegVar("index", get_index, set_index);
		L.RegVar("loadState", get_loadState, set_loadState);
		L.RegVar("luaObj", get_luaObj, set_luaObj);
		L.RegVar("luaFun", get_luaFun, set_luaFun);
		L.RegVar("dependPackets", get_dependPackets, set_dependPackets);
		L.RegVar("packLoader", get_packLoader, set_packLoader);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClSLoadPacket(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the four-argument form exists; any other count, including zero, falls through
			// to the invalid-arguments error.
			if (count == 4)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.String[] arg1 = ToLua.CheckStringArray(L, 2);
				// ToVarObject accepts any Lua value for luaObj, while the other three arguments
				// are type-checked and raise a Lua error on mismatch.
				System.Object arg2 = ToLua.ToVarObject(L, 3);
				LuaFunction arg3 = ToLua.CheckLuaFunction(L, 4);
				ClSLoadPacket obj = new ClSLoadPacket(arg0, arg1, arg2, arg3);
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ClSLoadPacket.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadPackets(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)ToLua.CheckObject<ClSLoadPacket>(L, 1);
			// Calling the iterator method only creates the enumerator; no loader is built until
			// the Lua side advances it, for example by running it as a coroutine.
			System.Collections.IEnumerator o = obj.LoadPackets();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)ToLua.CheckObject<ClSLoadPacket>(L, 1);
			// If luaFun is null, Dispose throws, and the catch below reports that as a Lua error.
			obj.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TagName(IntPtr L)
	{
		// o is declared outside the try so the catch can pass it to toluaL_exception, which can
		// then tell a nil receiver from other failures.
		object o = null;

		try
		{
			// Stack slot 1 holds the receiver in every property accessor; the cast throws if it
			// holds some other type.
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			string ret = (string)obj.TagName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TagName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_index(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			int ret = (int)obj.index;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index index on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			int ret = (int)obj.loadState;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index loadState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			object ret = (object)obj.luaObj;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index luaObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaFun(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			LuaFunction ret = (LuaFunction)obj.luaFun;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index luaFun on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dependPackets(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			List<string> ret = (List<string>)obj.dependPackets;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dependPackets on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_packLoader(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			PacketLoader ret = (PacketLoader)obj.packLoader;
			// packLoader stays null until LoadPackets has been advanced once, so Lua reads nil
			// before that.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index packLoader on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TagName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.TagName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TagName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_index(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			// luaL_checknumber returns a double and the cast truncates toward zero, so 2.9 becomes
			// 2 and -2.9 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.index = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index index on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loadState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			// Any integer is accepted; nothing here checks it against the PacketLoader.LOAD_STATUS
			// values.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.loadState = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index loadState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			// ToVarObject takes any Lua value, so luaObj can be replaced with a table, a number or
			// nil.
			object arg0 = ToLua.ToVarObject(L, 2);
			obj.luaObj = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index luaObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaFun(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			// The old LuaFunction is simply overwritten; ClSLoadPacket.Dispose disposes only the
			// function held at the time it runs.
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.luaFun = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index luaFun on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dependPackets(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			// The value must already be a List<string> object; a plain Lua table of strings does
			// not pass this type check.
			List<string> arg0 = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			obj.dependPackets = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dependPackets on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_packLoader(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClSLoadPacket obj = (ClSLoadPacket)o;
			// Slot 2 must hold a PacketLoader object, or CheckObject raises a Lua error.
			PacketLoader arg0 = (PacketLoader)ToLua.CheckObject<PacketLoader>(L, 2);
			obj.packLoader = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index packLoader on a nil value");
		}
	}
}
