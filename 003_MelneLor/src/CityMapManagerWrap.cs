/*
 * Exposes CityMapManager to Lua through ToLua. Register declares the class with MonoBehaviour as
 * its base and binds each function and property to a static callback. Each callback reads its
 * arguments from the Lua stack, with the instance at index 1 for instance members, calls the
 * manager, pushes any result and returns how many values it pushed. Any exception is caught and
 * turned into a Lua error by toluaL_exception.
 */
using UnityEngine;
using System;
using LuaInterface;

public class CityMapManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CityMapManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("LoadMap", LoadMap);
		L.RegFunction("DestroyMap", DestroyMap);
		L.RegFunction("IsLoadFinish", IsLoadFinish);
		L.RegFunction("CurScene", CurScene);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// m_rootCM is read-write from Lua; Single, Doing and Progress register no setter and are
		// read-only.
		L.RegVar("m_rootCM", get_m_rootCM, set_m_rootCM);
        L.RegVar("Single", get_Single, null);
		L.RegVar("Doing", get_Doing, null);
		L.RegVar("Progress", get_Progress, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadMap(IntPtr L)
	{
		try
		{
			// The count of four includes the instance, so Lua calls this as mgr:LoadMap(id, obj,
			// fn).
			ToLua.CheckArgsCount(L, 4);
			CityMapManager obj = (CityMapManager)ToLua.CheckObject(L, 1, typeof(CityMapManager));
			// The Lua number is cast to int by truncation, so 3.7 becomes 3.
			Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The third argument can be any Lua value, passed on as an object; the fourth must be
			// a function.
			object arg1 = ToLua.ToVarObject(L, 3);
			LuaFunction arg2 = ToLua.CheckLuaFunction(L, 4);
			obj.LoadMap(arg0, arg1, arg2);
			// The return value is the count of values pushed: 0 for void calls like this one, 1
			// for getters.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyMap(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CityMapManager obj = (CityMapManager)ToLua.CheckObject(L, 1, typeof(CityMapManager));
			Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.DestroyMap(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLoadFinish(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			CityMapManager obj = (CityMapManager)ToLua.CheckObject(L, 1, typeof(CityMapManager));
			// The map ID is still read and checked as a number, although the manager's result
			// ignores it.
			Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsLoadFinish(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CurScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			CityMapManager obj = (CityMapManager)ToLua.CheckObject(L, 1, typeof(CityMapManager));
			int o = obj.CurScene();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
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
			// UnityEngine.Object's == operator is used, so a destroyed object compares equal to
			// nil.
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
	static int get_m_rootCM(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CityMapManager obj = (CityMapManager)o;
			UnityEngine.GameObject ret = obj.m_rootCM;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_rootCM on a nil value");
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Single(IntPtr L)
    {
        try
        {
            // This is a static getter and reads nothing from the stack; Single is null until the
            // manager's Start has set it.
            ToLua.Push(L, (UnityEngine.Object)CityMapManager.Single);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Doing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CityMapManager obj = (CityMapManager)o;
			bool ret = obj.Doing;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Doing on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Progress(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CityMapManager obj = (CityMapManager)o;
			float ret = obj.Progress;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Progress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_rootCM(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			CityMapManager obj = (CityMapManager)o;
			// CheckObject checks the second argument against GameObject before it is assigned.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.m_rootCM = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_rootCM on a nil value");
		}
	}
}
