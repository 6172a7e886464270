/*
 * Binds FightUdpNet's static API and its MaxMessageCount field into a Lua state through ToLua.
 * Register declares the class with MonoBehaviour as its base and maps each Lua name to a stub.
 * Each stub checks the argument count, converts Lua values into C# ones, calls the static member
 * and returns how many results it pushed. Any exception is turned into a Lua error with
 * toluaL_exception.
 */
using UnityEngine;
using System;
using LuaInterface;

public class FightUdpNetWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FightUdpNet), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("AddListener", AddListener);
		L.RegFunction("RemoveListenter", RemoveListenter);
		L.RegFunction("Close", Close);
		L.RegFunction("Send", Send);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Exposes the field as a Lua property backed by the getter and setter stubs below.
		L.RegVar("MaxMessageCount", get_MaxMessageCount, set_MaxMessageCount);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			OnUdpMessage arg0 = (OnUdpMessage)ToLua.CheckDelegate<OnUdpMessage>(L, 1);
			FightUdpNet.AddListener(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveListenter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			OnUdpMessage arg0 = (OnUdpMessage)ToLua.CheckDelegate<OnUdpMessage>(L, 1);
			FightUdpNet.RemoveListenter(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			FightUdpNet.Close();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Byte[] arg0 = ToLua.CheckByteBuffer(L, 1);
			FightUdpNet.Send(arg0);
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
			// Compares with UnityEngine.Object's overloaded ==, so a destroyed object equals nil
			// on the Lua side.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxMessageCount(IntPtr L)
	{
		try
		{
			// The uint is pushed as a Lua number (a double), so every uint value is exact.
			LuaDLL.lua_pushnumber(L, FightUdpNet.MaxMessageCount);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MaxMessageCount(IntPtr L)
	{
		try
		{
			// The value is taken from stack slot 2; the cast from a double drops any fraction, so
			// 2.9 becomes 2.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			FightUdpNet.MaxMessageCount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
