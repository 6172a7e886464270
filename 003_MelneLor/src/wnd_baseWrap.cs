/*
 * Exposes wnd_base to Lua as a class deriving from object. It has Hide and Show methods taking a
 * number, a __tostring entry, and read-only IsVisible and Instance properties. Each callback reads
 * its arguments from the Lua stack, calls the C# member, pushes any result and returns how many
 * values it pushed. Exceptions are turned into Lua errors by toluaL_exception.
 */
using System;
using LuaInterface;

public class wnd_baseWrap
{
	private static LuaCSFunction hideFunction;
	private static LuaCSFunction showFunction;
	private static LuaCSFunction toStringFunction;
	private static LuaCSFunction isVisibleGetter;
	private static LuaCSFunction instanceGetter;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Hide(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required: the window at index 1 and a number at index 2,
			// narrowed from double to float.
			ToLua.CheckArgsCount(L, 2);
			wnd_base val = (wnd_base)ToLua.CheckObject<wnd_base>(L, 1);
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			val.Hide(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			wnd_base val = (wnd_base)ToLua.CheckObject<wnd_base>(L, 1);
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			val.Show(num);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsVisible(IntPtr L)
	{
		object obj = null;
		try
		{
			// ToObject does no type check, so a wrong self makes the cast throw, and a nil self
			// fails on the property read; both reach the catch with a nil-index message.
			obj = ToLua.ToObject(L, 1);
			wnd_base val = (wnd_base)obj;
			bool isVisible = val.IsVisible;
			LuaDLL.lua_pushboolean(L, isVisible);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsVisible on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			wnd_base val = (wnd_base)obj;
			Wnd instance = val.Instance;
			// PushObject is used because the result is a Wnd object rather than a primitive.
			ToLua.PushObject(L, instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Instance on a nil value");
		}
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(wnd_base), typeof(object), null);
		L.RegFunction("Hide", Hide);
		L.RegFunction("Show", Show);
		// The shared ToLua.op_ToString handler supplies the Lua string form.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsVisible", get_IsVisible, null);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}
}
