/*
 * Exposes ClsModelData to Lua through tolua. Register declares a constructor, __tostring and one
 * getter/setter pair for each of the five public fields. Each callback reads the receiver from
 * stack slot 1, and each setter also reads the new value from slot 2. Exceptions are caught and
 * reported as Lua errors, and the receiver is passed along so a nil object gets the field-specific
 * message.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClsModelDataWrap
{
	static public void Register(LuaState L)
	{
		// Only the members listed before EndClass become visible from Lua.
		L.BeginClass(typeof(ClsModelData), typeof(System.Object), null);
		L.RegFunction("New", _CreateClsModelData);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("ID", get_ID, set_ID);
		L.RegVar("DisplayName", get_DisplayName, set_DisplayName);
		L.RegVar("DependPacks", get_DependPacks, set_DependPacks);
		L.RegVar("MoXingScale", get_MoXingScale, set_MoXingScale);
		L.RegVar("dependPackets", get_dependPackets, set_dependPackets);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateClsModelData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The constructor is chosen by argument count. Zero calls the empty constructor, two
			// call the table-reader form, and any other count raises the invalid-arguments error.
			if (count == 0)
			{
				ClsModelData obj = new ClsModelData();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 2)
			{
				// Slot 1 must hold an ITabReader object and slot 2 a number, which is truncated to
				// an int row; for example, 3.5 gives row 3.
				ITabReader arg0 = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
				ClsModelData obj = new ClsModelData(arg0, arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ClsModelData.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			int ret = (int)obj.ID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisplayName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			string ret = (string)obj.DisplayName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DisplayName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DependPacks(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			string ret = (string)obj.DependPacks;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DependPacks on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoXingScale(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			float ret = (float)obj.MoXingScale;
			// The float widens exactly to a Lua number. The setter narrows it back, so a value
			// such as 0.1 set from Lua is stored as the nearest float.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MoXingScale on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dependPackets(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			List<string> ret = (List<string>)obj.dependPackets;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dependPackets on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			// Fractional numbers are truncated toward zero, so 7.8 becomes ID 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisplayName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			// CheckString raises a Lua error when slot 2 is not a string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.DisplayName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DisplayName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DependPacks(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			// DependPacks is only stored; assigning it does not rebuild the dependPackets list.
			string arg0 = ToLua.CheckString(L, 2);
			obj.DependPacks = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DependPacks on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoXingScale(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			// The double from Lua is narrowed to float and loses precision beyond about seven
			// significant digits.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.MoXingScale = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MoXingScale on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dependPackets(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ClsModelData obj = (ClsModelData)o;
			// The value must be a List<string> object. It replaces the list that ClsModelInfo
			// later passes to PacketLoader.BuildLoader.
			List<string> arg0 = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			obj.dependPackets = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dependPackets on a nil value");
		}
	}
}
