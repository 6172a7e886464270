/*
 * Exposes OOSync.ActivePushSync to Lua through ToLua as a class derived from
 * MonoEX.Singleton<OOSync.ActivePushSync>. Register adds every member between BeginClass and
 * EndClass. Each callback reads its arguments from the Lua stack, calls the matching C# member,
 * and returns how many values it pushed. A C# exception is turned into a Lua error by
 * toluaL_exception instead of escaping into native code.
 */
using System;
using LuaInterface;

public class OOSync_ActivePushSyncWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(OOSync.ActivePushSync), typeof(MonoEX.Singleton<OOSync.ActivePushSync>));
		L.RegFunction("Dispatcher", Dispatcher);
		L.RegFunction("BindEvent", BindEvent);
		L.RegFunction("RemoveEvent", RemoveEvent);
		L.RegFunction("New", _CreateOOSync_ActivePushSync);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// LuaSingle is a read-only variable because its setter slot is null.
		L.RegVar("LuaSingle", get_LuaSingle, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateOOSync_ActivePushSync(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a zero-argument New is accepted; passing any argument raises a Lua error.
			if (count == 0)
			{
				OOSync.ActivePushSync obj = new OOSync.ActivePushSync();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: OOSync.ActivePushSync.New");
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
			// Exactly two stack values are required: the instance and a QK_JsonValue_Map.
			ToLua.CheckArgsCount(L, 2);
			OOSync.ActivePushSync obj = (OOSync.ActivePushSync)ToLua.CheckObject<OOSync.ActivePushSync>(L, 1);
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

			// The instance overload is tried first; if slot 1 is not an ActivePushSync, the same
			// three values are checked as the static overload's string, object and LuaFunction,
			// with no instance on the stack.
			if (count == 3 && TypeChecker.CheckTypes<OOSync.ActivePushSync, string, IEventCallback>(L, 1))
			{
				OOSync.ActivePushSync obj = (OOSync.ActivePushSync)ToLua.ToObject(L, 1);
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
				OOSync.ActivePushSync.BindEvent(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.ActivePushSync.BindEvent");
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

			// The overloads are told apart by argument count alone: two values remove by name, and
			// three also pass the IEventCallback to remove.
			if (count == 2)
			{
				OOSync.ActivePushSync obj = (OOSync.ActivePushSync)ToLua.CheckObject<OOSync.ActivePushSync>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				obj.RemoveEvent(arg0);
				return 0;
			}
			else if (count == 3)
			{
				OOSync.ActivePushSync obj = (OOSync.ActivePushSync)ToLua.CheckObject<OOSync.ActivePushSync>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				IEventCallback arg1 = (IEventCallback)ToLua.CheckObject<IEventCallback>(L, 3);
				obj.RemoveEvent(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: OOSync.ActivePushSync.RemoveEvent");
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
			// Pushes the static LuaSingle value and returns 1 for the one value left on the stack.
			ToLua.PushObject(L, OOSync.ActivePushSync.LuaSingle);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
