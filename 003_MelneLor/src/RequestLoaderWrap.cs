/*
 * Exposes RequestLoader to Lua through ToLua. Register declares the constructor,
 * OnRequestFinished, __tostring and three properties, each backed by a static callback here. Each
 * callback reads its arguments from the Lua stack at L, returns how many values it pushed, and
 * passes a thrown exception to toluaL_exception.
 */
using System;
using LuaInterface;

public class RequestLoaderWrap
{
	public static void Register(LuaState L)
	{

		L.BeginClass(typeof(RequestLoader), typeof(System.Object));
		L.RegFunction("OnRequestFinished", OnRequestFinished);
		L.RegFunction("New", _CreateRequestLoader);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// A null setter makes Finished, HasError and Result read-only from Lua.
		L.RegVar("Finished", get_Finished, null);
		L.RegVar("HasError", get_HasError, null);
		L.RegVar("Result", get_Result, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateRequestLoader(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments; any argument raises a Lua error and no object is created.
			if (count == 0)
			{
				RequestLoader obj = new RequestLoader();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: RequestLoader.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnRequestFinished(IntPtr L)
	{
		try
		{
			// Stack slot 1 holds the loader and slot 2 holds the map, so exactly two values are
			// required.
			ToLua.CheckArgsCount(L, 2);
			RequestLoader obj = (RequestLoader)ToLua.CheckObject<RequestLoader>(L, 1);
			QK_JsonValue_Map arg0 = (QK_JsonValue_Map)ToLua.CheckObject<QK_JsonValue_Map>(L, 2);
			obj.OnRequestFinished(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Finished(IntPtr L)
	{
		// o is declared outside the try so the catch can pass it, with the nil-index message, to
		// toluaL_exception.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RequestLoader obj = (RequestLoader)o;
			bool ret = obj.Finished;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Finished on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_HasError(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RequestLoader obj = (RequestLoader)o;
			bool ret = obj.HasError;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HasError on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Result(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RequestLoader obj = (RequestLoader)o;
			QK_JsonValue_Map ret = obj.Result;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Result on a nil value");
		}
	}
}
