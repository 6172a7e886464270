/*
 * Connects Singleton<SData_GWStrongHoldData> to Lua through ToLua. Register describes the class to
 * the LuaState. The other static methods are the native entry points that Lua calls; each reads
 * the Lua stack, calls the singleton type and returns how many values it pushed back.
 */
using System;
using LuaInterface;
using MonoEX;

public class MonoEX_Singleton_SData_GWStrongHoldDataWrap {
	public static void Register(LuaState L) {
		// BeginClass opens the class table keyed by the closed generic type and its Lua name;
		// every RegFunction and RegVar call below depends on that class being open until EndClass.
		L.BeginClass(typeof(Singleton<SData_GWStrongHoldData>), typeof(object), "Singleton_SData_GWStrongHoldData");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_SData_GWStrongHoldDataWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_SData_GWStrongHoldDataWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_SData_GWStrongHoldDataWrap._CreateMonoEX_Singleton_SData_GWStrongHoldData));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_SData_GWStrongHoldDataWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_SData_GWStrongHoldData(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// An empty argument list is the only case that builds an object.
			if (count == 0)
			{
				Singleton<SData_GWStrongHoldData> obj = new Singleton<SData_GWStrongHoldData>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<SData_GWStrongHoldData>.New");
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
			// Returns 0 because nothing is pushed, so the Lua caller gets no values back.
			Singleton<SData_GWStrongHoldData>.AutoInstance();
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
			Singleton<SData_GWStrongHoldData>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			ToLua.PushObject(L, Singleton<SData_GWStrongHoldData>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
