/*
 * Exposes ScrollAreaLimiter to Lua through the tolua runtime. Register publishes a class table
 * with two methods, equality, string conversion and eight read-write properties, and each of these
 * maps to one static callback below. Every callback reads its arguments off the Lua stack at fixed
 * indices, with the target object at index 1. It then calls the C# member, pushes any results and
 * returns how many it pushed. Exceptions are caught inside each callback and handed to
 * LuaDLL.toluaL_exception, which turns them into Lua errors instead of letting them cross into
 * native code.
 */
using System;
using LuaInterface;

public class ScrollAreaLimiterWrap
{
	/// <summary>
	/// Everything registered between BeginClass and EndClass lands on the ScrollAreaLimiter table.
	/// Naming MonoBehaviour as the base lets members not found here be looked up on the
	/// MonoBehaviour bindings.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ScrollAreaLimiter), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("AreaContains", AreaContains);
		L.RegFunction("GetInAreaPosition", GetInAreaPosition);
		// __eq is Lua's equality metamethod, so == between two limiter values in Lua runs
		// op_Equality below rather than a raw reference comparison.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback: reading the field in Lua calls the
		// first, assigning it calls the second.
		L.RegVar("Area", get_Area, set_Area);
		L.RegVar("SoftArea", get_SoftArea, set_SoftArea);
		L.RegVar("GizmosCubeColor", get_GizmosCubeColor, set_GizmosCubeColor);
		L.RegVar("GizmosSoftCubeColor", get_GizmosSoftCubeColor, set_GizmosSoftCubeColor);
		L.RegVar("Damped", get_Damped, set_Damped);
		L.RegVar("Inertia", get_Inertia, set_Inertia);
		L.RegVar("InertiaTimeLimit", get_InertiaTimeLimit, set_InertiaTimeLimit);
		L.RegVar("ReboundVelocity", get_ReboundVelocity, set_ReboundVelocity);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AreaContains(IntPtr L)
	{
		try
		{
			// The count includes the instance at index 1, so a Lua call obj:AreaContains(pos,
			// bounds) passes three values.
			ToLua.CheckArgsCount(L, 3);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)ToLua.CheckObject<ScrollAreaLimiter>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			UnityEngine.Bounds arg1 = ToLua.ToBounds(L, 3);
			bool o = obj.AreaContains(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInAreaPosition(IntPtr L)
	{
		try
		{
			// Lua passes the limiter, the position, the scroll object and a placeholder for the
			// out position, which is never read.
			ToLua.CheckArgsCount(L, 4);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)ToLua.CheckObject<ScrollAreaLimiter>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			ScrollObject arg1 = (ScrollObject)ToLua.CheckObject<ScrollObject>(L, 3);
			UnityEngine.Vector3 arg2;
			bool o = obj.GetInAreaPosition(arg0, arg1, out arg2);
			LuaDLL.lua_pushboolean(L, o);
			// Two results go back in order, the flag first and then the out position, so Lua
			// receives them as ok, pos = limiter:GetInAreaPosition(...).
			ToLua.Push(L, arg2);
			return 2;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Comparison goes through UnityEngine.Object's overloaded ==, so a destroyed object
			// counts as equal to null, not only a true null reference.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Area(IntPtr L)
	{
		// o lives outside the try so the catch can pass it along. toluaL_exception reports the
		// given 'attempt to index' text when o is null, and otherwise the exception's own message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// No type check is made here. A value of another type throws InvalidCastException, and
			// a nil target leaves obj null so the property read throws; both end in the catch.
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Bounds ret = obj.Area;
			// Bounds is a struct, so Lua gets a converted copy. Changing it in Lua does not alter
			// Area until the result is assigned back through set_Area.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Area on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SoftArea(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Bounds ret = obj.SoftArea;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoftArea on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GizmosCubeColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Color ret = obj.GizmosCubeColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GizmosCubeColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GizmosSoftCubeColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Color ret = obj.GizmosSoftCubeColor;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GizmosSoftCubeColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Damped(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float ret = obj.Damped;
			// Float properties are pushed as plain Lua numbers; widening float to double loses
			// nothing.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Damped on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Inertia(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float ret = obj.Inertia;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Inertia on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InertiaTimeLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float ret = obj.InertiaTimeLimit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index InertiaTimeLimit on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReboundVelocity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float ret = obj.ReboundVelocity;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ReboundVelocity on a nil value");
		}
	}

	/// <summary>
	/// Setters take the instance at index 1 and the new value at index 2, as a Lua assignment
	/// obj.Area = b delivers them. They push nothing, hence the 0 return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Area(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			// ToLua.ToBounds converts the Lua value at index 2 into a Bounds struct, and the
			// component stores that copy.
			UnityEngine.Bounds arg0 = ToLua.ToBounds(L, 2);
			obj.Area = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Area on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SoftArea(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Bounds arg0 = ToLua.ToBounds(L, 2);
			obj.SoftArea = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoftArea on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GizmosCubeColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.GizmosCubeColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GizmosCubeColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GizmosSoftCubeColor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.GizmosSoftCubeColor = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GizmosSoftCubeColor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Damped(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			// luaL_checknumber raises a Lua argument error if index 2 is not a number. The double
			// is then narrowed to float, so values past float range become infinity and others may
			// lose precision.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.Damped = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Damped on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Inertia(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.Inertia = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Inertia on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InertiaTimeLimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.InertiaTimeLimit = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index InertiaTimeLimit on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReboundVelocity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollAreaLimiter obj = (ScrollAreaLimiter)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ReboundVelocity = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ReboundVelocity on a nil value");
		}
	}
}
