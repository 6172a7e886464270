/*
 * Exposes the C# SDK adapter interface QKSDK.ISDKAdapter to Lua scripts through the ToLua binding
 * layer. Register builds a Lua class table that maps five method names, __tostring and eleven
 * read-only properties to the static callbacks below. Each callback reads its arguments from the
 * Lua stack behind the native handle L, forwards the call to the adapter instance, pushes any
 * result back, and returns how many values it pushed. Exceptions never leave a callback; they are
 * handed to LuaDLL.toluaL_exception instead.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no instance state; the Lua side only reaches the static callbacks that Register installs.
/// </summary>
public class QKSDK_ISDKAdapterWrap
{
	public QKSDK_ISDKAdapterWrap()
	{
	}

	/// <summary>
	/// Must run while the Lua state is open. All registrations go between BeginClass and EndClass,
	/// so that pairing and its order must stay intact.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Declares object as the base type. Members not found here are then looked up on the
		// object binding.
		L.BeginClass(typeof(QKSDK.ISDKAdapter), typeof(object), null);
		L.RegFunction("RegPlugins", new LuaCSFunction(QKSDK_ISDKAdapterWrap.RegPlugins));
		L.RegFunction("GetPluginParam", new LuaCSFunction(QKSDK_ISDKAdapterWrap.GetPluginParam));
		L.RegFunction("SendToPlugin", new LuaCSFunction(QKSDK_ISDKAdapterWrap.SendToPlugin));
		L.RegFunction("GetSign", new LuaCSFunction(QKSDK_ISDKAdapterWrap.GetSign));
		L.RegFunction("PluginMessage", new LuaCSFunction(QKSDK_ISDKAdapterWrap.PluginMessage));
		// Lets Lua's tostring on an adapter use the shared ToLua formatter.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Every property passes null as its setter, so Lua code can read these values but cannot
		// assign them. The first five push strings; the last six push booleans.
		L.RegVar("AdInfo", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_AdInfo), null);
		L.RegVar("ChannelName", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_ChannelName), null);
		L.RegVar("Version", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_Version), null);
		L.RegVar("ServerListUrl", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_ServerListUrl), null);
		L.RegVar("ClientMd5", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_ClientMd5), null);
		L.RegVar("IsSupportExit", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_IsSupportExit), null);
		L.RegVar("IsSupportAccountCenter", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_IsSupportAccountCenter), null);
		L.RegVar("IsSupportLogout", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_IsSupportLogout), null);
		L.RegVar("IsSupportLoginUI", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_IsSupportLoginUI), null);
		L.RegVar("IsSupportMultPayPlatform", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_IsSupportMultPayPlatform), null);
		L.RegVar("NeedAutoCreatePayOrder", new LuaCSFunction(QKSDK_ISDKAdapterWrap.get_NeedAutoCreatePayOrder), null);
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a callback that native Lua code may invoke. AOT builds need this
	/// for delegates handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegPlugins(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the receiver. For example, adapter:RegPlugins() arrives as
			// exactly one stack slot, and any extra argument raises an error.
			ToLua.CheckArgsCount(L, 1);
			// Type-checks slot 1, so calling with the wrong receiver fails here before the adapter
			// is touched.
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)ToLua.CheckObject<QKSDK.ISDKAdapter>(L, 1);
			iSDKAdapter.RegPlugins();
			// Zero tells Lua the call returns nothing.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPluginParam(IntPtr L)
	{
		int result;
		try
		{
			// Expects the adapter plus one string key. For example, adapter:GetPluginParam("k")
			// fills slots 1 and 2, and a non-string key is rejected by CheckString.
			ToLua.CheckArgsCount(L, 2);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)ToLua.CheckObject<QKSDK.ISDKAdapter>(L, 1);
			string mKey = ToLua.CheckString(L, 2);
			string pluginParam = iSDKAdapter.GetPluginParam(mKey);
			// Pushes the adapter's answer as the single Lua return value, which matches the 1
			// returned below.
			LuaDLL.lua_pushstring(L, pluginParam);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendToPlugin(IntPtr L)
	{
		int result;
		try
		{
			// Takes the adapter plus one string, which is forwarded unchanged to the adapter.
			ToLua.CheckArgsCount(L, 2);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)ToLua.CheckObject<QKSDK.ISDKAdapter>(L, 1);
			string mJsonStr = ToLua.CheckString(L, 2);
			// Nothing is pushed, so Lua receives no return value.
			iSDKAdapter.SendToPlugin(mJsonStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSign(IntPtr L)
	{
		int result;
		try
		{
			// Takes the adapter plus the string to be signed and returns one string.
			ToLua.CheckArgsCount(L, 2);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)ToLua.CheckObject<QKSDK.ISDKAdapter>(L, 1);
			string mSignStr = ToLua.CheckString(L, 2);
			string sign = iSDKAdapter.GetSign(mSignStr);
			LuaDLL.lua_pushstring(L, sign);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PluginMessage(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as SendToPlugin: the adapter plus one string, with no return value.
			ToLua.CheckArgsCount(L, 2);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)ToLua.CheckObject<QKSDK.ISDKAdapter>(L, 1);
			string mJsonStr = ToLua.CheckString(L, 2);
			iSDKAdapter.PluginMessage(mJsonStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AdInfo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Unlike the method callbacks, the property getters neither check the argument count
			// nor type-check slot 1. A wrong receiver fails at the cast, and a nil receiver fails
			// on the property read. Both failures land in the catch block.
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			string adInfo = iSDKAdapter.AdInfo;
			LuaDLL.lua_pushstring(L, adInfo);
			result = 1;
		}
		catch (Exception e)
		{
			// Passes the object that was read, plus a message naming the property, to
			// toluaL_exception. The Lua error can then say which property was indexed on a nil
			// value.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AdInfo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChannelName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			// Reads the property once and pushes it as the getter's only result.
			string channelName = iSDKAdapter.ChannelName;
			LuaDLL.lua_pushstring(L, channelName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ChannelName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Version(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			string version = iSDKAdapter.Version;
			LuaDLL.lua_pushstring(L, version);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Version on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerListUrl(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			string serverListUrl = iSDKAdapter.ServerListUrl;
			LuaDLL.lua_pushstring(L, serverListUrl);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerListUrl on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClientMd5(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			// The value is pushed exactly as the adapter returns it, with no hashing or formatting
			// here.
			string clientMd = iSDKAdapter.ClientMd5;
			LuaDLL.lua_pushstring(L, clientMd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ClientMd5 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSupportExit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			bool isSupportExit = iSDKAdapter.IsSupportExit;
			// Boolean properties map to Lua true or false through lua_pushboolean rather than to
			// numbers.
			LuaDLL.lua_pushboolean(L, isSupportExit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSupportExit on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSupportAccountCenter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			// Same path as the other boolean getters: read once, push once, return 1.
			bool isSupportAccountCenter = iSDKAdapter.IsSupportAccountCenter;
			LuaDLL.lua_pushboolean(L, isSupportAccountCenter);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSupportAccountCenter on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSupportLogout(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			bool isSupportLogout = iSDKAdapter.IsSupportLogout;
			LuaDLL.lua_pushboolean(L, isSupportLogout);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSupportLogout on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSupportLoginUI(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			bool isSupportLoginUI = iSDKAdapter.IsSupportLoginUI;
			LuaDLL.lua_pushboolean(L, isSupportLoginUI);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSupportLoginUI on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSupportMultPayPlatform(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			// The result reaches Lua as a plain boolean.
			bool isSupportMultPayPlatform = iSDKAdapter.IsSupportMultPayPlatform;
			LuaDLL.lua_pushboolean(L, isSupportMultPayPlatform);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSupportMultPayPlatform on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedAutoCreatePayOrder(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDK.ISDKAdapter iSDKAdapter = (QKSDK.ISDKAdapter)obj;
			// The last registered property follows the same read-push-return pattern. Any new
			// property added to Register needs a matching getter shaped like this one.
			bool needAutoCreatePayOrder = iSDKAdapter.NeedAutoCreatePayOrder;
			LuaDLL.lua_pushboolean(L, needAutoCreatePayOrder);
			result = 1;
		}
		catch (Exception e)
		{
			// Keeps the same error reporting as every other getter, so a nil adapter gives a
			// message naming NeedAutoCreatePayOrder.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index NeedAutoCreatePayOrder on a nil value");
		}
		return result;
	}
}
