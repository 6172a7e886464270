/*
 * Exposes ClearTrailRenderFirstPos to Lua through ToLua. Register declares it as a MonoBehaviour
 * subclass with equality, string conversion and a read-write m_Trail property. Each member is
 * bound to a static callback that reads its arguments from the Lua stack and returns how many
 * values it pushed. Exceptions are turned into Lua errors.
 */
using System;
using LuaInterface;

public class ClearTrailRenderFirstPosWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ClearTrailRenderFirstPos), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("m_Trail", new LuaCSFunction(get_m_Trail), new LuaCSFunction(set_m_Trail));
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
			// Uses Unity's overloaded Object equality, so a destroyed object compares equal to
			// null.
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
	static int get_m_Trail(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClearTrailRenderFirstPos obj = (ClearTrailRenderFirstPos)o;
			UnityEngine.TrailRenderer ret = obj.m_Trail;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The object read from slot 1 is handed over with the message so the error can report
			// on it.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Trail on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_Trail(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClearTrailRenderFirstPos obj = (ClearTrailRenderFirstPos)o;
			// CheckObject verifies that the second argument is a TrailRenderer before the field is
			// assigned.
			UnityEngine.TrailRenderer arg0 = (UnityEngine.TrailRenderer)ToLua.CheckObject(L, 2, typeof(UnityEngine.TrailRenderer));
			obj.m_Trail = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_Trail on a nil value");
		}
	}
}
