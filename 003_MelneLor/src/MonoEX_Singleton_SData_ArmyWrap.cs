/*
 * Gives Lua scripts access to Singleton<SData_Army>. Register installs the bindings, and each
 * callback turns one Lua call into a static member call or constructor call on that type. Errors
 * thrown in C# are converted into Lua errors by toluaL_exception, so a failing Release or Single
 * read is reported to the calling script.
 */
using System;
using LuaInterface;
using MonoEX;

public class MonoEX_Singleton_SData_ArmyWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<SData_Army>), typeof(object), "Singleton_SData_Army");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_SData_ArmyWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_SData_ArmyWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_SData_ArmyWrap._CreateMonoEX_Singleton_SData_Army));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_SData_ArmyWrap.get_Single), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be passed to native Lua as a function pointer
	/// under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_SData_Army(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Singleton<SData_Army> obj = new Singleton<SData_Army>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<SData_Army>.New");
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
			Singleton<SData_Army>.AutoInstance();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Release(IntPtr L) {
		try {
			// Zero arguments are required; any extra value makes this check raise a Lua error
			// before Release runs.
			ToLua.CheckArgsCount(L, 0);
			Singleton<SData_Army>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			ToLua.PushObject(L, Singleton<SData_Army>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
