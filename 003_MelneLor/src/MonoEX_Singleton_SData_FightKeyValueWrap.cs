/*
 * Makes Singleton<SData_FightKeyValue> callable from Lua as Singleton_SData_FightKeyValue.
 * Register has to run against a LuaState before scripts use that name. After that, AutoInstance,
 * Release and the Single getter forward straight to the static members of the singleton type,
 * while New constructs a new wrapper object. Each callback wraps its body in try/catch and
 * converts exceptions into Lua errors.
 */
using System;
using LuaInterface;
using MonoEX;

public class MonoEX_Singleton_SData_FightKeyValueWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<SData_FightKeyValue>), typeof(object), "Singleton_SData_FightKeyValue");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueWrap._CreateMonoEX_Singleton_SData_FightKeyValue));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Only a getter is bound for Single, so an assignment to it from Lua is not routed to C#.
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_SData_FightKeyValue(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// A constructor call with any argument falls through to luaL_throw, with a message
			// naming the generic type.
			if (count == 0)
			{
				Singleton<SData_FightKeyValue> obj = new Singleton<SData_FightKeyValue>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<SData_FightKeyValue>.New");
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
			Singleton<SData_FightKeyValue>.AutoInstance();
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
			Singleton<SData_FightKeyValue>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			ToLua.PushObject(L, Singleton<SData_FightKeyValue>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
