/*
 * Exposes SData_GWStrongHoldData to Lua through ToLua: Register declares the class and binds each
 * callback, and each callback reads its arguments from the Lua stack, calls the C# instance and
 * pushes the results back. Every callback returns the number of values it pushed, and turns C#
 * exceptions into Lua errors through toluaL_exception instead of letting them escape.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class SData_GWStrongHoldDataWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered between BeginClass and EndClass goes onto this class, with the
		// singleton type given as its base.
		L.BeginClass(typeof(SData_GWStrongHoldData),typeof(MonoEX.Singleton<SData_GWStrongHoldData>));
		L.RegFunction("GetData", GetData);
		L.RegFunction("getMd5Str", getMd5Str);
		// Lua constructs through New, which maps to the zero-argument constructor callback below.
		L.RegFunction("New", _CreateSData_GWStrongHoldData);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegConstant("MaxSkillCount", 9);
		L.RegConstant("QualityCount", 4);
		// Data and DataDict become Lua properties: reading one calls its get_ callback, and
		// assigning to it calls its set_ callback.
		L.RegVar("Data", get_Data, set_Data);
		L.RegVar("DataDict", get_DataDict, set_DataDict);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSData_GWStrongHoldData(System.IntPtr L)
	{
		try
		{
			int argc = LuaDLL.lua_gettop(L);
			// Only a bare call with no arguments is accepted; passing any argument makes New raise
			// a Lua error.
			if (argc == 0)
			{
				SData_GWStrongHoldData o = new SData_GWStrongHoldData();
				ToLua.PushObject(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_GWStrongHoldData.New");
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetData(System.IntPtr L)
	{
		try
		{
			int argc = LuaDLL.lua_gettop(L);

			// Argument 1 is the instance and argument 2 the key; the string overload is tried
			// before the int overload, and any other count or type falls through to the error
			// below.
			if (argc == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				SData_GWStrongHoldData obj=(SData_GWStrongHoldData)ToLua.CheckObject<SData_GWStrongHoldData>(L, 1);
				string key = ToLua.ToString(L, 2);
				GWStrongHoldDataInfo ret = obj.GetData(key);
				ToLua.PushObject(L, ret);
				return 1;
			}
			else if (argc == 2 && TypeChecker.CheckTypes<int>(L, 2))
			{
				SData_GWStrongHoldData obj=(SData_GWStrongHoldData)ToLua.CheckObject<SData_GWStrongHoldData>(L, 1);
				// lua_tonumber yields a double, so the cast drops any fraction, e.g. 7.9 becomes
				// 7.
				int id = (int)LuaDLL.lua_tonumber(L, 2);
				GWStrongHoldDataInfo o=obj.GetData(id);
				ToLua.PushObject(L,o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: SData_GWStrongHoldData.GetData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getMd5Str(System.IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_GWStrongHoldData self=(SData_GWStrongHoldData)ToLua.CheckObject<SData_GWStrongHoldData>(L, 1);
			System.Text.StringBuilder ret=self.getMd5Str();
			// The StringBuilder object itself is pushed, not converted to a string first.
			ToLua.PushSealed(L,ret);		
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Data(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not type-check, so a nil or wrong self only surfaces as an exception
			// in the next lines; o is passed to toluaL_exception so the nil-value message can be
			// used.
			o = ToLua.ToObject(L, 1);
			SData_GWStrongHoldData self =(SData_GWStrongHoldData)o;
			List<GWStrongHoldDataInfo> ret = self.Data;
			ToLua.PushSealed(L,ret);		
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o,"attempt to index Data on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DataDict(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SData_GWStrongHoldData self =(SData_GWStrongHoldData)o;
			Dictionary<string,GWStrongHoldDataInfo> ret = self.DataDict;
			ToLua.PushSealed(L,ret);		
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o,"attempt to index DataDict on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Data(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SData_GWStrongHoldData self =(SData_GWStrongHoldData)o;
			// Unlike self, the new value is type-checked by CheckObject, which raises a Lua error
			// when argument 2 is not this list type.
			System.Collections.Generic.List<GWStrongHoldDataInfo> v = (System.Collections.Generic.List<GWStrongHoldDataInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<GWStrongHoldDataInfo>));
			self.Data=v;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o,"attempt to index Data on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DataDict(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SData_GWStrongHoldData self =(SData_GWStrongHoldData)o;
			System.Collections.Generic.Dictionary<string,GWStrongHoldDataInfo> v = (System.Collections.Generic.Dictionary<string,GWStrongHoldDataInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string,GWStrongHoldDataInfo>));
			self.DataDict=v;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o,"attempt to index DataDict on a nil value");
		}
	}
}
