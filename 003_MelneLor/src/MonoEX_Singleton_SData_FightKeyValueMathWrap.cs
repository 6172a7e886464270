/*
 * Registers Singleton<SData_FightKeyValueMath> with a LuaState under the name
 * Singleton_SData_FightKeyValueMath and supplies the callbacks that the class table dispatches to.
 * A Lua call reaches one of the static methods with its arguments on the stack. The method checks
 * the argument count, calls the C# type, pushes a result if there is one and returns the pushed
 * count.
 */
using System;
using LuaInterface;
using MonoEX;

public class MonoEX_Singleton_SData_FightKeyValueMathWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(Singleton<SData_FightKeyValueMath>), typeof(object), "Singleton_SData_FightKeyValueMath");
		L.RegFunction("AutoInstance", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueMathWrap.AutoInstance));
		L.RegFunction("Release", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueMathWrap.Release));
		L.RegFunction("New", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueMathWrap._CreateMonoEX_Singleton_SData_FightKeyValueMath));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Single", new LuaCSFunction(MonoEX_Singleton_SData_FightKeyValueMathWrap.get_Single), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMonoEX_Singleton_SData_FightKeyValueMath(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Singleton<SData_FightKeyValueMath> obj = new Singleton<SData_FightKeyValueMath>();
				// PushObject wraps the newly constructed object as Lua userdata; returning 1 tells
				// Lua that one result is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.Singleton<SData_FightKeyValueMath>.New");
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
			Singleton<SData_FightKeyValueMath>.AutoInstance();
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
			Singleton<SData_FightKeyValueMath>.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L) {
		try {
			// Single is read on each access rather than cached here, so Lua gets whatever instance
			// the property returns at that moment, including after Release.
			ToLua.PushObject(L, Singleton<SData_FightKeyValueMath>.Single);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
