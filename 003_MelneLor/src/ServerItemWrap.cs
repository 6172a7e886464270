/*
 * Exposes ServerItem to Lua through ToLua. Register builds the Lua class table, and each
 * registered callback receives the raw Lua state pointer, reads its arguments from stack slots and
 * returns how many values it pushed. Getters read the instance from slot 1 and push one string or
 * integer. Setters read the instance from slot 1 and the new value from slot 2, assign it, then
 * write the instance back into slot 1. Any exception inside a callback goes to toluaL_exception
 * together with the instance read so far, and that call's return value becomes the callback's
 * result. Register has to run on a LuaState before Lua code uses these members.
 */
using System;
using LuaInterface;

public class ServerItemWrap
{
	public ServerItemWrap()
	{
	}

	/// <summary>
	/// Passes null for the base type and for the name argument, then registers a "New" constructor,
	/// tostring through ToLua's shared helper, and ten getter/setter pairs. Each RegVar name is the
	/// key Lua scripts index, and every member must be registered before EndClass closes the table.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ServerItem), null, null);
		L.RegFunction("New", _CreateServerItem);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Notice", get_Notice, set_Notice);
		L.RegVar("State", get_State, set_State);
		L.RegVar("Version", get_Version, set_Version);
		L.RegVar("ServerId", get_ServerId, set_ServerId);
		L.RegVar("PointID", get_PointID, set_PointID);
		L.RegVar("ServerName", get_ServerName, set_ServerName);
		L.RegVar("EntryDomain", get_EntryDomain, set_EntryDomain);
		L.RegVar("VersionComp", get_VersionComp, set_VersionComp);
		L.RegVar("StartTime", get_StartTime, set_StartTime);
		L.RegVar("MultPaymentLimit", get_MultPaymentLimit, set_MultPaymentLimit);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method under ahead-of-time compilation,
	/// such as IL2CPP builds. New ignores any arguments passed to it, always pushes
	/// default(ServerItem), and returns 1 for that single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateServerItem(IntPtr L)
	{
		ToLua.PushValue(L, default(ServerItem));
		return 1;
	}

	/// <summary>
	/// If slot 1 is nil or not a ServerItem, the cast or the property read throws, and the catch
	/// passes the exception on with the "nil value" message even when the cause was a wrong type.
	/// Returns 1 because exactly one value is pushed on success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Notice(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string notice = serverItem.Notice;
			LuaDLL.lua_pushstring(L, notice);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Notice on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_Notice, pushing State as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_State(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string state = serverItem.State;
			LuaDLL.lua_pushstring(L, state);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index State on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes Version as text; ServerList is what parses this field as an integer for its version
	/// check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Version(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string version = serverItem.Version;
			LuaDLL.lua_pushstring(L, version);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Version on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes ServerId as text, although ServerList sorts items by its numeric value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string serverId = serverItem.ServerId;
			LuaDLL.lua_pushstring(L, serverId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes PointID, the second key ServerList can look items up by.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PointID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string pointID = serverItem.PointID;
			LuaDLL.lua_pushstring(L, pointID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index PointID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes ServerName through the shared error path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string serverName = serverItem.ServerName;
			LuaDLL.lua_pushstring(L, serverName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes EntryDomain, the value ServerList.EntryUrl returns for the selected server.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EntryDomain(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string entryDomain = serverItem.EntryDomain;
			LuaDLL.lua_pushstring(L, entryDomain);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EntryDomain on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes VersionComp, the keyword ServerList checks against "greater", "equal" or "less".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VersionComp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string versionComp = serverItem.VersionComp;
			LuaDLL.lua_pushstring(L, versionComp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index VersionComp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Pushes StartTime unformatted; ServerList.GetStartTime is what splits it on colons.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string startTime = serverItem.StartTime;
			LuaDLL.lua_pushstring(L, startTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index StartTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The only integer getter: MultPaymentLimit goes out through lua_pushinteger, so Lua receives
	/// a number rather than a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MultPaymentLimit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			int multPaymentLimit = serverItem.MultPaymentLimit;
			LuaDLL.lua_pushinteger(L, multPaymentLimit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MultPaymentLimit on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Slot 1 is the instance and slot 2 the new value, which CheckString validates. SetBack then
	/// stores the modified serverItem into slot 1. If ServerItem is a value type, the cast above
	/// yields a copy, so without this write-back the assignment would never reach the Lua-side
	/// value. Returns 0 because a setter pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Notice(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string notice = ToLua.CheckString(L, 2);
			serverItem.Notice = notice;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Notice on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Follows the same read, assign and write-back order as set_Notice. SetBack has to come after
	/// the assignment, or the old value is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_State(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string state = ToLua.CheckString(L, 2);
			serverItem.State = state;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index State on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes Version in the same order as the other setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Version(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string version = ToLua.CheckString(L, 2);
			serverItem.Version = version;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Version on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes ServerId, the key that GetItme and GetState match on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ServerId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string serverId = ToLua.CheckString(L, 2);
			serverItem.ServerId = serverId;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerId on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes PointID, the key that GetItmeFromPointId and PIDChgToSID match on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PointID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string pointID = ToLua.CheckString(L, 2);
			serverItem.PointID = pointID;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index PointID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes ServerName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ServerName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string serverName = ToLua.CheckString(L, 2);
			serverItem.ServerName = serverName;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ServerName on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes EntryDomain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EntryDomain(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string entryDomain = ToLua.CheckString(L, 2);
			serverItem.EntryDomain = entryDomain;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EntryDomain on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes VersionComp; any string is accepted here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_VersionComp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string versionComp = ToLua.CheckString(L, 2);
			serverItem.VersionComp = versionComp;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index VersionComp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Writes StartTime as raw text; GetStartTime expects at least five colon-separated parts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_StartTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			string startTime = ToLua.CheckString(L, 2);
			serverItem.StartTime = startTime;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index StartTime on a nil value");
		}
		return result;
	}

	/// <summary>
	/// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.9 becomes 2 and
	/// -2.9 becomes -2. A double outside the int range gives an unspecified result in C#'s default
	/// unchecked context.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MultPaymentLimit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ServerItem serverItem = (ServerItem)obj;
			int multPaymentLimit = (int)LuaDLL.luaL_checknumber(L, 2);
			serverItem.MultPaymentLimit = multPaymentLimit;
			ToLua.SetBack(L, 1, serverItem);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MultPaymentLimit on a nil value");
		}
		return result;
	}
}
