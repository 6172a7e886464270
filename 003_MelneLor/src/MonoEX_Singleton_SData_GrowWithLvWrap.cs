/*
 * Lua binding for Singleton<SData_GrowWithLv>, registered as Singleton_SData_GrowWithLv. Lua
 * scripts can create the type with New, call AutoInstance and Release, read Single and convert it
 * to text with __tostring, which is handed to ToLua.op_ToString. The callbacks keep no state of
 * their own; all state lives in the singleton type they forward to.
 */
using System;
using LuaInterface;
using MonoEX;

public class MonoEX_Singleton_SData_GrowWithLvWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<SData_GrowWithLv>), typeof(object), "Singleton_SData_GrowWithLv");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_SData_GrowWithLvWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_SData_GrowWithLvWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_SData_GrowWithLvWrap._CreateMonoEX_Singleton_SData_GrowWithLv));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Read-only property: the getter is bound and the setter is null.
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_SData_GrowWithLvWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_SData_GrowWithLv(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// New builds the object with the parameterless constructor and does not go through
				// AutoInstance or Single.
				Singleton<SData_GrowWithLv> obj = new Singleton<SData_GrowWithLv>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<SData_GrowWithLv>.New");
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
			Singleton<SData_GrowWithLv>.AutoInstance();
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
			// Exceptions from Release are caught below and reported to the Lua caller through
			// toluaL_exception.
			Singleton<SData_GrowWithLv>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			ToLua.PushObject(L, Singleton<SData_GrowWithLv>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
