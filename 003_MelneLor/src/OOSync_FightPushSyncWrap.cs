/*
 * Exposes OOSync.FightPushSync to Lua through ToLua, registered with
 * MonoEX.Singleton<OOSync.FightPushSync> as its base. Register adds each member between BeginClass
 * and EndClass. Every callback takes its arguments off the Lua stack, forwards them to the C#
 * member of the same name, and returns the count of values pushed. A thrown C# exception becomes a
 * Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public class OOSync_FightPushSyncWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(OOSync.FightPushSync), typeof(MonoEX.Singleton<OOSync.FightPushSync>));
		L.RegFunction("Dispatcher", Dispatcher);
		L.RegFunction("BindEvent", BindEvent);
		L.RegFunction("RemoveEvent", RemoveEvent);
		L.RegFunction("New", _CreateOOSync_FightPushSync);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Registered with a null setter, so Lua can read LuaSingle but not assign it.
		L.RegVar("LuaSingle", get_LuaSingle, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateOOSync_FightPushSync(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments; any other count raises a Lua error.
			if (count == 0)
			{
				OOSync.FightPushSync obj = new OOSync.FightPushSync();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: OOSync.FightPushSync.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispatcher(IntPtr L)
	{
		try
		{
			// Requires exactly the instance and a QK_JsonValue_Map.
			ToLua.CheckArgsCount(L, 2);
			OOSync.FightPushSync obj = (OOSync.FightPushSync)ToLua.CheckObject<OOSync.FightPushSync>(L, 1);
			QK_JsonValue_Map arg0 = (QK_JsonValue_Map)ToLua.CheckObject<QK_JsonValue_Map>(L, 2);
			obj.Dispatcher(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BindEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Order matters: the instance form with an IEventCallback is checked before the static
			// form, which expects a string, an object and a LuaFunction starting at slot 1.
			if (count == 3 && TypeChecker.CheckTypes<OOSync.FightPushSync, string, IEventCallback>(L, 1))
			{
				OOSync.FightPushSync obj = (OOSync.FightPushSync)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				IEventCallback arg1 = (IEventCallback)ToLua.ToObject(L, 3);
				obj.BindEvent(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes<string, object, LuaFunction>(L, 1))
			{
				string arg0 = ToLua.ToString(L, 1);
				object arg1 = ToLua.ToVarObject(L, 2);
				LuaFunction arg2 = ToLua.ToLuaFunction(L, 3);
				// The static overload takes no instance, so slot 1 is the event name here.
				OOSync.FightPushSync.BindEvent(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.FightPushSync.BindEvent");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Chosen by count only: two values remove by name, three also give the IEventCallback.
			if (count == 2)
			{
				OOSync.FightPushSync obj = (OOSync.FightPushSync)ToLua.CheckObject<OOSync.FightPushSync>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				obj.RemoveEvent(arg0);
				return 0;
			}
			else if (count == 3)
			{
				OOSync.FightPushSync obj = (OOSync.FightPushSync)ToLua.CheckObject<OOSync.FightPushSync>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				IEventCallback arg1 = (IEventCallback)ToLua.CheckObject<IEventCallback>(L, 3);
				obj.RemoveEvent(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.FightPushSync.RemoveEvent");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaSingle(IntPtr L)
	{
		try
		{
			// One value is pushed, hence the return of 1.
			ToLua.PushObject(L, OOSync.FightPushSync.LuaSingle);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
