/*
 * Lua binding for ArrowAlign. Register declares the class under MonoBehaviour with equality,
 * string conversion and a Divisor property. Each callback reads its arguments from the Lua stack
 * and returns how many results it pushed. Exceptions are turned into Lua errors.
 */
using System;
using LuaInterface;

public class ArrowAlignWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ArrowAlign), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Divisor", get_Divisor, set_Divisor);
		L.EndClass();
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses the UnityEngine.Object operator rather than plain reference identity.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Divisor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ArrowAlign obj = (ArrowAlign)o;
			int ret = obj.Divisor;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil or wrong-typed self makes the cast or field access throw, and that is reported
			// with this nil-index message.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Divisor on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Divisor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ArrowAlign obj = (ArrowAlign)o;
			// Lua numbers arrive as double, and the cast truncates toward zero: 7.9 becomes 7 and
			// -2.5 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Divisor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Divisor on a nil value");
		}
    }
}
