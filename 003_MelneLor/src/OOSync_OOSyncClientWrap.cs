/*
 * Exposes OOSync.OOSyncClient to Lua through ToLua as a subclass of
 * MonoEX.Singleton<OOSync.OOSyncClient>, with a zero-argument constructor, instance methods and a
 * read-only IsFirstOver property. Each method callback takes the client from stack slot 1,
 * converts the remaining slots with Check calls that raise Lua errors on wrong types, forwards to
 * the same-named C# method and pushes its result if it has one. Sid arguments arrive as Lua
 * numbers and are cast to uint. Exceptions become Lua errors instead of propagating.
 */
using System;
using LuaInterface;

public class OOSync_OOSyncClientWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(OOSync.OOSyncClient), typeof(MonoEX.Singleton<OOSync.OOSyncClient>));
		L.RegFunction("DoDispatcher", DoDispatcher);
		L.RegFunction("GetObject", GetObject);
		L.RegFunction("BindValueChangedEvent", BindValueChangedEvent);
		L.RegFunction("RemoveValueChangedEvent", RemoveValueChangedEvent);
		L.RegFunction("GetValueChangedEvent", GetValueChangedEvent);
		L.RegFunction("Clean", Clean);
		L.RegFunction("New", _CreateOOSync_OOSyncClient);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// IsFirstOver has no setter, so Lua can only read it.
		L.RegVar("IsFirstOver", get_IsFirstOver, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateOOSync_OOSyncClient(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs a client; anything else raises a Lua error.
			if (count == 0)
			{
				OOSync.OOSyncClient obj = new OOSync.OOSyncClient();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: OOSync.OOSyncClient.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DoDispatcher(IntPtr L)
	{
		try
		{
			// Fixed arity of two; the bool result is pushed back, so Lua receives one return
			// value.
			ToLua.CheckArgsCount(L, 2);
			OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
			QK_JsonValue_Map arg0 = (QK_JsonValue_Map)ToLua.CheckObject<QK_JsonValue_Map>(L, 2);
			bool o = obj.DoDispatcher(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetObject(IntPtr L)
	{
		try
		{
			// All four slots are required, so Lua must pass the boolean for the third parameter
			// explicitly.
			ToLua.CheckArgsCount(L, 4);
			OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
			// luaL_checknumber yields a double and the cast to uint drops any fraction, so 7.9
			// becomes 7.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
			OOSync.SyncObj o = obj.GetObject(arg0, arg1, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BindValueChangedEvent(IntPtr L)
	{
		try
		{
			// Five values: the instance, the sid, two strings and the QKEvent to bind.
			ToLua.CheckArgsCount(L, 5);
			OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			QKEvent arg3 = (QKEvent)ToLua.CheckObject<QKEvent>(L, 5);
			obj.BindValueChangedEvent(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveValueChangedEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Dispatch is by count only: three values remove by sid and one string, while five
			// also pass a second string and the specific IEventCallback to remove.
			if (count == 3)
			{
				OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
				uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.RemoveValueChangedEvent(arg0, arg1);
				return 0;
			}
			else if (count == 5)
			{
				OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
				uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				string arg2 = ToLua.CheckString(L, 4);
				IEventCallback arg3 = (IEventCallback)ToLua.CheckObject<IEventCallback>(L, 5);
				obj.RemoveValueChangedEvent(arg0, arg1, arg2, arg3);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.OOSyncClient.RemoveValueChangedEvent");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetValueChangedEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			// Returns the client's QKEvent for the sid and two strings, pushed as one value.
			QKEvent o = obj.GetValueChangedEvent(arg0, arg1, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clean(IntPtr L)
	{
		try
		{
			// Takes only the instance and pushes nothing.
			ToLua.CheckArgsCount(L, 1);
			OOSync.OOSyncClient obj = (OOSync.OOSyncClient)ToLua.CheckObject<OOSync.OOSyncClient>(L, 1);
			obj.Clean();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsFirstOver(IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is read with ToObject instead of a checked read, so a nil or
			// wrong-typed receiver fails in the cast or member access and is reported with the
			// extra message and the object found.
			o = ToLua.ToObject(L, 1);
			OOSync.OOSyncClient obj = (OOSync.OOSyncClient)o;
			bool ret = obj.IsFirstOver;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFirstOver on a nil value");
		}
	}
}
