/*
 * Binds Singleton<OOSyncClient> into a Lua state as the class Singleton_OOSync_OOSyncClient, with
 * AutoInstance, Release, New, __tostring and a Single property. Each bound callback follows the
 * lua_CFunction contract: its int return is the number of values it left on the Lua stack. That
 * count is 1 for New and Single, and 0 for AutoInstance and Release.
 */
using System;
using LuaInterface;
using MonoEX;
using OOSync;

public class MonoEX_Singleton_OOSync_OOSyncClientWrap {
	/// <summary>
	/// The registrations sit between BeginClass and EndClass so they go into this class's table;
	/// the declared base type is object.
	/// </summary>
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<OOSyncClient>), typeof(object), "Singleton_OOSync_OOSyncClient");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_OOSync_OOSyncClientWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_OOSync_OOSyncClientWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_OOSync_OOSyncClientWrap._CreateMonoEX_Singleton_OOSync_OOSyncClient));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_OOSync_OOSyncClientWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_OOSync_OOSyncClient(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Singleton<OOSyncClient> obj = new Singleton<OOSyncClient>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<OOSync.OOSyncClient>.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AutoInstance(IntPtr L) {
		try {
			// Colon syntax, as in Singleton_OOSync_OOSyncClient:AutoInstance(), passes the class
			// table as one argument, so this check fails.
			ToLua.CheckArgsCount(L, 0);
			Singleton<OOSyncClient>.AutoInstance();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 0);
			Singleton<OOSyncClient>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			ToLua.PushObject(L, Singleton<OOSyncClient>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
