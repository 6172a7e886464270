/*
 * Exposes Singleton<FightPushSync> to Lua through ToLua bindings. Register builds the Lua class
 * table. Each static callback it binds reads its arguments from the Lua stack, calls into the
 * singleton type, pushes any result and returns how many values it pushed. Every callback catches
 * managed exceptions and passes them to toluaL_exception, so they show up as Lua errors instead of
 * crossing back into native code.
 */
using System;
using LuaInterface;
using MonoEX;
using OOSync;

public class MonoEX_Singleton_OOSync_FightPushSyncWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<FightPushSync>), typeof(object), "Singleton_OOSync_FightPushSync");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_OOSync_FightPushSyncWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_OOSync_FightPushSyncWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_OOSync_FightPushSyncWrap._CreateMonoEX_Singleton_OOSync_FightPushSync));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The null setter makes Single read-only from Lua; reading the property calls get_Single.
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_OOSync_FightPushSyncWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_OOSync_FightPushSync(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// lua_gettop gives the argument count, so New() succeeds only with no arguments;
			// New(1) has a count of 1 and raises the error below.
			if (count == 0)
			{
				Singleton<FightPushSync> obj = new Singleton<FightPushSync>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<OOSync.FightPushSync>.New");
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
			ToLua.CheckArgsCount(L, 0);
			Singleton<FightPushSync>.AutoInstance();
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
			Singleton<FightPushSync>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			ToLua.PushObject(L, Singleton<FightPushSync>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
