/*
 * Publishes Singleton<SData_Id2String> to Lua under the name Singleton_SData_Id2String. Register
 * is the only public entry. The private static callbacks it binds run when Lua calls New,
 * AutoInstance or Release or reads Single. Each returns its count of pushed results so Lua knows
 * how many values to take from the stack.
 */
using System;
using LuaInterface;
using MonoEX;

public class MonoEX_Singleton_SData_Id2StringWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<SData_Id2String>), typeof(object), "Singleton_SData_Id2String");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_SData_Id2StringWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_SData_Id2StringWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_SData_Id2StringWrap._CreateMonoEX_Singleton_SData_Id2String));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_SData_Id2StringWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_SData_Id2String(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// An argument count of 0 is the only accepted constructor form; for example, New("x")
			// gives a count of 1 and ends in luaL_throw.
			if (count == 0)
			{
				Singleton<SData_Id2String> obj = new Singleton<SData_Id2String>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<SData_Id2String>.New");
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
			Singleton<SData_Id2String>.AutoInstance();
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
			Singleton<SData_Id2String>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			// The value of Single is pushed as it is, with no null check in this method.
			ToLua.PushObject(L, Singleton<SData_Id2String>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
