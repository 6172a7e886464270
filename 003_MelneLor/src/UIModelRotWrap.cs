/*
 * Exposes the UIModelRot component to Lua through tolua. Register binds Lua names to the static
 * callbacks below: two methods, equality, tostring, four read-write fields and a read-only Single
 * property. Each callback reads its arguments from the Lua stack at L, calls or reads the
 * component, pushes any result and returns how many values it pushed. Exceptions are caught and
 * handed to toluaL_exception to become Lua errors.
 */
using System;
using LuaInterface;

public class UIModelRotWrap
{
	public UIModelRotWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar between BeginClass and EndClass attaches to UIModelRot's
		// Lua class, which is declared with MonoBehaviour as its base type.
		L.BeginClass(typeof(UIModelRot), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetTarget", SetTarget);
		L.RegFunction("BeginRot", BeginRot);
		// Lua's __eq metamethod maps to op_Equality, so Lua == on two components uses Unity's
		// object comparison instead of raw userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("m_CharObj", get_m_CharObj, set_m_CharObj);
		L.RegVar("m_ModelObj", get_m_ModelObj, set_m_ModelObj);
		L.RegVar("isUpdate", get_isUpdate, set_isUpdate);
		L.RegVar("m_speed", get_m_speed, set_m_speed);
		// A null setter makes Single read-only from Lua.
		L.RegVar("Single", get_Single, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTarget(IntPtr L)
	{
		try
		{
			// A colon call puts the instance at index 1, so obj:SetTarget(go, 2.5) gives three
			// arguments: self, go and 2.5.
			ToLua.CheckArgsCount(L, 3);
			UIModelRot UIModelRot = (UIModelRot)ToLua.CheckObject<UIModelRot>(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			// Lua numbers arrive as doubles and are narrowed to float here, so 2.5 becomes 2.5f.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			UIModelRot.SetTarget(arg0, arg1);
			// Returning 0 tells Lua the call produced no return values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginRot(IntPtr L)
	{
		try
		{
			// Only the instance itself is expected, as in obj:BeginRot().
			ToLua.CheckArgsCount(L, 1);
			UIModelRot UIModelRot = (UIModelRot)ToLua.CheckObject<UIModelRot>(L, 1);
			UIModelRot.BeginRot();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both sides are typed as UnityEngine.Object, so Unity's overloaded == decides
			// equality rather than plain reference comparison.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so one value is returned.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_CharObj(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it, still null if reading failed,
		// to toluaL_exception with the nil-index message.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Unlike SetTarget, the getters do not type-check index 1; a wrong type throws
			// InvalidCastException here, which the catch turns into a Lua error.
			UIModelRot UIModelRot = (UIModelRot)obj;
			UnityEngine.GameObject m_CharObj = UIModelRot.m_CharObj;
			// GameObject is a sealed type, so it is pushed with PushSealed.
			ToLua.PushSealed(L, m_CharObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_CharObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_ModelObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			UnityEngine.GameObject m_ModelObj = UIModelRot.m_ModelObj;
			ToLua.PushSealed(L, m_ModelObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_ModelObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isUpdate(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			bool isUpdate = UIModelRot.isUpdate;
			LuaDLL.lua_pushboolean(L, isUpdate);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isUpdate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_speed(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			float m_speed = UIModelRot.m_speed;
			LuaDLL.lua_pushnumber(L, m_speed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_speed on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Single(IntPtr L)
	{
		try
		{
			// Single is static, so no instance is read from the stack. The cast to
			// UnityEngine.Object selects the Push overload for Unity objects.
			ToLua.Push(L, (UnityEngine.Object)UIModelRot.Single);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_CharObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			// CheckObject verifies that index 2 is a GameObject before it is assigned.
			UnityEngine.GameObject m_CharObj = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			UIModelRot.m_CharObj = m_CharObj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_CharObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ModelObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			UnityEngine.GameObject m_ModelObj = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			UIModelRot.m_ModelObj = m_ModelObj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_ModelObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isUpdate(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			// luaL_checkboolean raises a Lua error when index 2 is not a boolean.
			bool isUpdate = LuaDLL.luaL_checkboolean(L, 2);
			UIModelRot.isUpdate = isUpdate;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isUpdate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_speed(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIModelRot UIModelRot = (UIModelRot)obj;
			// The new speed is a Lua double narrowed to float, so precision can be lost.
			float m_speed = (float)LuaDLL.luaL_checknumber(L, 2);
			UIModelRot.m_speed = m_speed;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_speed on a nil value");
		}
	}
}
