/*
 * Exposes QK3AnimatorCtrl, a MonoBehaviour, to Lua through tolua. Register declares two methods,
 * Unity-aware equality, string conversion and two read-write fields, and binds each to a static
 * callback below. Each callback reads its arguments from the Lua stack at L, calls the C# member,
 * pushes any result and returns how many values it pushed. Exceptions are caught in each callback
 * and raised as Lua errors, so they do not propagate out of the callback.
 */
using System;
using LuaInterface;

public class QK3AnimatorCtrlWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass must come before the registrations and EndClass closes them. The second type
		// makes MonoBehaviour the base class seen from Lua.
		L.BeginClass(typeof(QK3AnimatorCtrl), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("BackToStart", new LuaCSFunction(BackToStart));
		L.RegFunction("ToStartPlay", new LuaCSFunction(ToStartPlay));
		// __eq sends Lua == between wrapped objects to Unity's overloaded Object equality, under
		// which a destroyed object equals null.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("isWait", new LuaCSFunction(get_isWait), new LuaCSFunction(set_isWait));
		L.RegVar("m_animName", new LuaCSFunction(get_m_animName), new LuaCSFunction(set_m_animName));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BackToStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Slot 1 is the self argument of a colon call. CheckObject raises a Lua error if it is
			// not a QK3AnimatorCtrl.
			QK3AnimatorCtrl obj = (QK3AnimatorCtrl)ToLua.CheckObject<QK3AnimatorCtrl>(L, 1);
			obj.BackToStart();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToStartPlay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QK3AnimatorCtrl obj = (QK3AnimatorCtrl)ToLua.CheckObject<QK3AnimatorCtrl>(L, 1);
			obj.ToStartPlay();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object fails this
			// cast and the exception becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isWait(IntPtr L)
	{
		object o = null;

		try
		{
			// This uses the unchecked ToObject, so a nil self yields null and the field access
			// throws. Passing o and the message lets the catch report it as indexing a nil value.
			o = ToLua.ToObject(L, 1);
			QK3AnimatorCtrl obj = (QK3AnimatorCtrl)o;
			bool ret = obj.isWait;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isWait on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_animName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QK3AnimatorCtrl obj = (QK3AnimatorCtrl)o;
			string ret = obj.m_animName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_animName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isWait(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QK3AnimatorCtrl obj = (QK3AnimatorCtrl)o;
			// luaL_checkboolean raises a Lua error if the new value is not a boolean, and then
			// nothing is assigned.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isWait = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isWait on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_animName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QK3AnimatorCtrl obj = (QK3AnimatorCtrl)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.m_animName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_animName on a nil value");
		}
	}
}
