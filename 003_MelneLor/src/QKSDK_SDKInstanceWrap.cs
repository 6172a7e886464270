/*
 * Exposes QKSDK.SDKInstance to Lua through ToLua. Each static callback reads its arguments from
 * the Lua stack, calls the matching static member of SDKInstance, pushes any result and returns
 * how many values it pushed. Register binds these callbacks to Lua names and registers SDKInstance
 * as a subclass of MonoBehaviour. An exception thrown inside a callback goes to toluaL_exception,
 * which turns it into a Lua error instead of letting it cross into native code.
 */
using System;

using LuaInterface;

using UnityEngine;





public class QKSDK_SDKInstanceWrap
{
	/// <summary>
	/// Serves as the Lua __eq metamethod. Both arguments are cast to UnityEngine.Object, so Unity's
	/// overloaded == decides equality, and an argument of another type throws and becomes a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object o1 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object o2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = o1 == o2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameData(IntPtr L)
	{
		try
		{
			// Reference-type values are pushed as userdata with PushObject, while the string and
			// bool members below use lua_pushstring and lua_pushboolean.
			ToLua.PushObject(L, QKSDK.SDKInstance.GameData);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Listener(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, QKSDK.SDKInstance.Listener);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Adapter(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, QKSDK.SDKInstance.Adapter);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKPlugin(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, QKSDK.SDKInstance.SDKPlugin);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrCacheAccount(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, QKSDK.SDKInstance.CurrCacheAccount);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentUser(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, QKSDK.SDKInstance.CurrentUser);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentAdInfo(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, QKSDK.SDKInstance.CurrentAdInfo);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Terminal(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, QKSDK.SDKInstance.Terminal);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastLoginUserId(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, QKSDK.SDKInstance.LastLoginUserId);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastLoginZoneId(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, QKSDK.SDKInstance.LastLoginZoneId);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LastLoginZoneId(IntPtr L)
	{
		try
		{
			// The new value is taken from stack slot 2, because a property setter call places the
			// receiver in slot 1. A non-string argument raises a Lua error.
			string v = ToLua.CheckString(L, 2);
			QKSDK.SDKInstance.LastLoginZoneId = v;
			// Returns 0 because a setter pushes nothing back to Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableMultPayment(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, QKSDK.SDKInstance.EnableMultPayment);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects an argument that is not a QKSDK.ISDKListener with a Lua error
			// before SDKInstance is touched.
			QKSDK.ISDKListener listener = (QKSDK.ISDKListener)ToLua.CheckObject<QKSDK.ISDKListener>(L, 1);
			QKSDK.SDKInstance.SetListener(listener);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMultPaymentLimit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Lua numbers arrive as doubles and the cast truncates toward zero, so 2.9 becomes a
			// limit of 2.
			int val = (int)LuaDLL.luaL_checknumber(L, 1);
			QKSDK.SDKInstance.SetMultPaymentLimit(val);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QKSDK.SDKInstance), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetListener", SetListener);
		L.RegFunction("SetMultPaymentLimit", SetMultPaymentLimit);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Passing null as the setter makes these fields read-only from Lua. LastLoginZoneId is the
		// only one given a setter.
		L.RegVar("GameData", get_GameData, null);
		L.RegVar("Listener", get_Listener, null);
		L.RegVar("Adapter", get_Adapter, null);
		L.RegVar("SDKPlugin", get_SDKPlugin, null);
		L.RegVar("CurrCacheAccount", get_CurrCacheAccount, null);
		L.RegVar("CurrentUser", get_CurrentUser, null);
		L.RegVar("CurrentAdInfo", get_CurrentAdInfo, null);
		L.RegVar("Terminal", get_Terminal, null);
		L.RegVar("LastLoginUserId", get_LastLoginUserId, null);
		L.RegVar("LastLoginZoneId", get_LastLoginZoneId, set_LastLoginZoneId);
		L.RegVar("EnableMultPayment", get_EnableMultPayment, null);
		L.EndClass();
	}
}
