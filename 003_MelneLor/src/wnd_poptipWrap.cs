/*
 * Exposes the wnd_poptip window class to Lua through ToLua, so Lua can construct it, call PopMsg
 * and IsSameItem, and read or set its static fields. Register binds each Lua-facing name to one of
 * the static callbacks below. Each callback reads its arguments from the Lua stack by index, calls
 * the C# member, pushes any result and returns how many values it pushed. Any exception is turned
 * into a Lua error by toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class wnd_poptipWrap
{
	public static void Register(LuaState L)
	{
		// Declares wnd_poptip with wnd_base as its base; every RegFunction and RegVar call up to
		// EndClass attaches to this class.
		L.BeginClass(typeof(wnd_poptip), typeof(wnd_base), null);
		L.RegFunction("PopMsg", PopMsg);
		L.RegFunction("IsSameItem", IsSameItem);
		L.RegFunction("New", _Createwnd_poptip);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("ResName", get_ResName, null);
		L.RegVar("DependPacks", get_DependPacks, null);
		// Single is the only variable with a setter, so ResName and DependPacks are read-only from
		// Lua.
		L.RegVar("Single", get_Single, set_Single);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createwnd_poptip(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments, and any argument count other than zero raises a Lua error.
			if (count == 0)
			{
				wnd_poptip obj = new wnd_poptip();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: wnd_poptip.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PopMsg(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The count includes the instance in slot 1, so 2 means a message alone and 3 means a
			// message plus a Color.
			if (count == 2)
			{
				wnd_poptip obj = (wnd_poptip)ToLua.CheckObject<wnd_poptip>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				obj.PopMsg(arg0);
				return 0;
			}
			else if (count == 3)
			{
				wnd_poptip obj = (wnd_poptip)ToLua.CheckObject<wnd_poptip>(L, 1);
				string arg0 = ToLua.CheckString(L, 2);
				Color arg1 = ToLua.ToColor(L, 3);
				obj.PopMsg(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: wnd_poptip.PopMsg");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSameItem(IntPtr L)
	{
		try
		{
			// Exactly two values are required: the instance and the string to compare.
			ToLua.CheckArgsCount(L, 2);
			wnd_poptip obj = (wnd_poptip)ToLua.CheckObject<wnd_poptip>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.IsSameItem(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResName(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, wnd_poptip.ResName);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DependPacks(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, wnd_poptip.DependPacks);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, wnd_poptip.Single);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Single(IntPtr L)
	{
		try
		{
			// The new value is read from slot 2 and must be a wnd_poptip.
			wnd_poptip arg0 = (wnd_poptip)ToLua.CheckObject<wnd_poptip>(L, 2);
			wnd_poptip.Single = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
