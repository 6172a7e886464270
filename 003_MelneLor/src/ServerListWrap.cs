/*
 * Exposes the ServerList class to Lua through ToLua. Register declares ServerList's methods and
 * properties on a LuaState. Each private static callback then reads its arguments from the Lua
 * stack, calls the matching ServerList member, pushes any result and returns how many values it
 * pushed. Every callback wraps its work in try/catch and hands any .NET exception to
 * LuaDLL.toluaL_exception, which turns it into a Lua error. Instance callbacks take the ServerList
 * object from stack slot 1. The static ones (SIDChgToPID, PIDChgToSID, Single,
 * OnSvrListUpdateFinished) never read an object from the stack.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class ServerListWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the Lua class table for ServerList with System.Object as its base.
		// Every RegFunction and RegVar call below must come before EndClass so that it lands in
		// this table.
		L.BeginClass(typeof(ServerList), typeof(System.Object), null);
		L.RegFunction("GetStartTime", new LuaCSFunction(ServerListWrap.GetStartTime));
		L.RegFunction("GetState", new LuaCSFunction(ServerListWrap.GetState));
		L.RegFunction("GetPT_Tag", new LuaCSFunction(ServerListWrap.GetPT_Tag));
		L.RegFunction("GetItme", new LuaCSFunction(ServerListWrap.GetItme));
		L.RegFunction("GetItmeFromPointId", new LuaCSFunction(ServerListWrap.GetItmeFromPointId));
		L.RegFunction("GetNew", new LuaCSFunction(ServerListWrap.GetNew));
		L.RegFunction("GetVersionConfig", new LuaCSFunction(ServerListWrap.GetVersionConfig));
		L.RegFunction("AddListener", new LuaCSFunction(ServerListWrap.AddListener));
		L.RegFunction("RemoveListener", new LuaCSFunction(ServerListWrap.RemoveListener));
		L.RegFunction("Update", new LuaCSFunction(ServerListWrap.Update));
		L.RegFunction("SIDChgToPID", new LuaCSFunction(ServerListWrap.SIDChgToPID));
		L.RegFunction("PIDChgToSID", new LuaCSFunction(ServerListWrap.PIDChgToSID));
		// Maps Lua's tostring() on a ServerList userdata to ToLua's generic op_ToString handler.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter. Entries below that pass null as the setter, such as
		// ServerItems, EntryUrl and Single, are read-only from Lua.
		L.RegVar("OnSvrListUpdateFinished", new LuaCSFunction(ServerListWrap.get_OnSvrListUpdateFinished), new LuaCSFunction(ServerListWrap.set_OnSvrListUpdateFinished));
		L.RegVar("IsCloseABDown", new LuaCSFunction(ServerListWrap.get_IsCloseABDown), new LuaCSFunction(ServerListWrap.set_IsCloseABDown));
		L.RegVar("mPTTagDict", new LuaCSFunction(ServerListWrap.get_mPTTagDict), new LuaCSFunction(ServerListWrap.set_mPTTagDict));
		L.RegVar("ServerItems", new LuaCSFunction(ServerListWrap.get_ServerItems), null);
		L.RegVar("EnableLogSystem", new LuaCSFunction(ServerListWrap.get_EnableLogSystem), null);
		L.RegVar("LogPlugins", new LuaCSFunction(ServerListWrap.get_LogPlugins), null);
		L.RegVar("ServerItemsArray", new LuaCSFunction(ServerListWrap.get_ServerItemsArray), null);
		L.RegVar("ServerID", new LuaCSFunction(ServerListWrap.get_ServerID), new LuaCSFunction(ServerListWrap.set_ServerID));
		L.RegVar("EntryUrl", new LuaCSFunction(ServerListWrap.get_EntryUrl), null);
		L.RegVar("Single", new LuaCSFunction(ServerListWrap.get_Single), null);
		L.RegVar("IsCloseABD", new LuaCSFunction(ServerListWrap.get_IsCloseABD), new LuaCSFunction(ServerListWrap.set_IsCloseABD));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method so native Lua code can call back into it when the code
	/// is compiled ahead of time. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStartTime(IntPtr L)
	{
		// result holds the count of values this callback leaves on the Lua stack, or the value
		// returned by the error path.
		int result;
		try
		{
			// Expects exactly the object plus one server id. A call such as list:GetStartTime("1")
			// gives a stack height of 2, and any other count is rejected.
			ToLua.CheckArgsCount(L, 2);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			string serverId = ToLua.CheckString(L, 2);
			string startTime = serverList.GetStartTime(serverId);
			LuaDLL.lua_pushstring(L, startTime);
			// Returning 1 tells Lua that the one string just pushed is the call's return value.
			result = 1;
		}
		catch (Exception e)
		{
			// Turns the .NET exception into a Lua error and returns its result, so the callback
			// never lets a managed exception unwind through native code.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			string serverId = ToLua.CheckString(L, 2);
			string state = serverList.GetState(serverId);
			LuaDLL.lua_pushstring(L, state);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPT_Tag(IntPtr L)
	{
		int result;
		try
		{
			// Picks an overload from the stack height. list:GetPT_Tag(0) gives 2, meaning (self,
			// index). list:GetPT_Tag("1", 0) gives 3, meaning (self, serverId, index).
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
				// luaL_checknumber returns a double and the cast truncates toward zero, so passing
				// 1.9 from Lua gives index 1.
				int index = (int)LuaDLL.luaL_checknumber(L, 2);
				string pT_Tag = serverList.GetPT_Tag(index);
				LuaDLL.lua_pushstring(L, pT_Tag);
				result = 1;
			}
			else if (num == 3)
			{
				ServerList serverList2 = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
				string serverId = ToLua.CheckString(L, 2);
				int index2 = (int)LuaDLL.luaL_checknumber(L, 3);
				string pT_Tag2 = serverList2.GetPT_Tag(serverId, index2);
				LuaDLL.lua_pushstring(L, pT_Tag2);
				result = 1;
			}
			else
			{
				// Any other argument count, such as a call with no index, raises a Lua error
				// naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ServerList.GetPT_Tag");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItme(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			string serverId = ToLua.CheckString(L, 2);
			ServerItem itme = serverList.GetItme(serverId);
			// The ServerItem result goes back through ToLua's generic PushValue<ServerItem> path.
			ToLua.PushValue<ServerItem>(L, itme);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItmeFromPointId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			string pointId = ToLua.CheckString(L, 2);
			ServerItem itmeFromPointId = serverList.GetItmeFromPointId(pointId);
			ToLua.PushValue<ServerItem>(L, itmeFromPointId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNew(IntPtr L)
	{
		int result;
		try
		{
			// GetNew takes no arguments beyond the object, so the expected count is 1.
			ToLua.CheckArgsCount(L, 1);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			ServerItem serverItem = serverList.GetNew();
			ToLua.PushValue<ServerItem>(L, serverItem);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVersionConfig(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// With only the object on the stack, GetVersionConfig is called with string.Empty. So
			// list:GetVersionConfig() reaches ServerList the same way as
			// list:GetVersionConfig("").
			if (num == 1)
			{
				ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
				VersionConfig versionConfig = serverList.GetVersionConfig(string.Empty);
				ToLua.PushValue<VersionConfig>(L, versionConfig);
				result = 1;
			}
			else if (num == 2)
			{
				ServerList serverList2 = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
				string serverId = ToLua.CheckString(L, 2);
				VersionConfig versionConfig2 = serverList2.GetVersionConfig(serverId);
				ToLua.PushValue<VersionConfig>(L, versionConfig2);
				result = 1;
			}
			else
			{
				// A stack height other than 1 or 2 raises a Lua error naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: ServerList.GetVersionConfig");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddListener(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			// CheckDelegate converts the value at slot 2 into an OnServerListUpdateFinished
			// delegate, raising a Lua error if it cannot.
			OnServerListUpdateFinished func = (OnServerListUpdateFinished)(object)ToLua.CheckDelegate<OnServerListUpdateFinished>(L, 2);
			serverList.AddListener(func);
			// Returning 0 means the call yields no values to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveListener(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			// The delegate passed to RemoveListener is built from slot 2 in the same way as in
			// AddListener.
			OnServerListUpdateFinished func = (OnServerListUpdateFinished)(object)ToLua.CheckDelegate<OnServerListUpdateFinished>(L, 2);
			serverList.RemoveListener(func);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ServerList serverList = (ServerList)ToLua.CheckObject<ServerList>(L, 1);
			// Takes only the object and returns nothing to Lua.
			serverList.Update();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SIDChgToPID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Because SIDChgToPID is static, slot 1 holds the id string itself rather than a
			// ServerList object.
			string o = ToLua.CheckString(L, 1);
			string o2 = ServerList.SIDChgToPID(o);
			LuaDLL.lua_pushstring(L, o2);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PIDChgToSID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Same shape as SIDChgToPID: static, with a single string argument at slot 1,
			// converted in the other direction.
			string o = ToLua.CheckString(L, 1);
			string o2 = ServerList.PIDChgToSID(o);
			LuaDLL.lua_pushstring(L, o2);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnSvrListUpdateFinished(IntPtr L)
	{
		int result;
		try
		{
			// OnSvrListUpdateFinished is a static member, so nothing is read from the stack. The
			// current value is pushed as a userdata object.
			ToLua.PushObject(L, ServerList.OnSvrListUpdateFinished);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsCloseABDown(IntPtr L)
	{
		// obj is declared outside the try block so that the catch can pass it, with the nil-index
		// message, to toluaL_exception.
		object obj = null;
		int result;
		try
		{
			// ToObject reads slot 1 without a type check. If Lua indexed a nil value, obj is null
			// and the property access throws, which the catch reports as "attempt to index
			// IsCloseABDown on a nil value".
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			bool isCloseABDown = serverList.IsCloseABDown;
			LuaDLL.lua_pushboolean(L, isCloseABDown);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsCloseABDown on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mPTTagDict(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			Dictionary<string, string> mPTTagDict = serverList.mPTTagDict;
			// The dictionary goes back to Lua through PushSealed<Dictionary<string, string>>.
			ToLua.PushSealed<Dictionary<string, string>>(L, mPTTagDict);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index mPTTagDict on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerItems(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			List<ServerItem> serverItems = serverList.ServerItems;
			// ServerItems has a getter only. Lua can read the list but cannot assign a new one to
			// the property.
			ToLua.PushSealed<List<ServerItem>>(L, serverItems);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerItems on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnableLogSystem(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			// EnableLogSystem has a getter only and arrives in Lua as a Lua boolean.
			bool enableLogSystem = serverList.EnableLogSystem;
			LuaDLL.lua_pushboolean(L, enableLogSystem);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EnableLogSystem on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LogPlugins(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			List<LogPluginItem> logPlugins = serverList.LogPlugins;
			ToLua.PushSealed<List<LogPluginItem>>(L, logPlugins);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index LogPlugins on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerItemsArray(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			ServerItem[] serverItemsArray = serverList.ServerItemsArray;
			// The cast to Array selects ToLua's array overload of Push for the ServerItem[].
			ToLua.Push(L, (Array)serverItemsArray);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerItemsArray on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			string serverID = serverList.ServerID;
			// ServerID is pushed as a Lua string. Its setter further down reads the new value with
			// CheckString.
			LuaDLL.lua_pushstring(L, serverID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EntryUrl(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			string entryUrl = serverList.EntryUrl;
			LuaDLL.lua_pushstring(L, entryUrl);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EntryUrl on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Single(IntPtr L)
	{
		int result;
		try
		{
			// Single is a static member, so no object is read from the stack. The current value is
			// pushed as a userdata object.
			ToLua.PushObject(L, ServerList.Single);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsCloseABD(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			bool isCloseABD = serverList.IsCloseABD;
			LuaDLL.lua_pushboolean(L, isCloseABD);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsCloseABD on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnSvrListUpdateFinished(IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from slot 2, and slot 1 is not used. CheckObject<QKEvent>
			// raises a Lua error when the value is not a QKEvent.
			QKEvent onSvrListUpdateFinished = (QKEvent)ToLua.CheckObject<QKEvent>(L, 2);
			// Assigns the static field, so the value is shared by every ServerList, not stored on
			// one instance.
			ServerList.OnSvrListUpdateFinished = onSvrListUpdateFinished;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsCloseABDown(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			// luaL_checkboolean rejects non-boolean values with a Lua error before the property is
			// touched.
			bool isCloseABDown = LuaDLL.luaL_checkboolean(L, 2);
			serverList.IsCloseABDown = isCloseABDown;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsCloseABDown on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mPTTagDict(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			// Replaces the whole dictionary reference with the object at slot 2. The type-checked
			// CheckObject call raises a Lua error for any other type.
			Dictionary<string, string> mPTTagDict = (Dictionary<string, string>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, string>));
			serverList.mPTTagDict = mPTTagDict;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index mPTTagDict on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ServerID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			// CheckString raises a Lua error when slot 2 does not hold a string.
			string serverID = ToLua.CheckString(L, 2);
			serverList.ServerID = serverID;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsCloseABD(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerList serverList = (ServerList)obj;
			// Same pattern as set_IsCloseABDown: a boolean from slot 2 is assigned to the object
			// at slot 1.
			bool isCloseABD = LuaDLL.luaL_checkboolean(L, 2);
			serverList.IsCloseABD = isCloseABD;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsCloseABD on a nil value");
		}
		return result;
	}
}
