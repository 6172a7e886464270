/*
 * Exposes the settings singleton to Lua through tolua callbacks, each reading its arguments off
 * the Lua stack and returning how many results it pushed. Getters take the instance in the first
 * stack slot, and setters take it there plus the new value in the second. Every setter runs the
 * full C# property, so Lua assignments cause the same saving and music-volume side effects as C#
 * ones. Any exception is turned into a Lua error rather than crossing into native code.
 */
using LuaInterface;
using System;

/// <summary>
/// Lua binding for EvreVikSetting: Single is read-only, the four settings are read-write properties.
/// </summary>
public class EvreVikSettingWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EvreVikSetting), typeof(System.Object), null);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Single", get_Single, null);
		L.RegVar("SoundEnable", get_SoundEnable, set_SoundEnable);
		L.RegVar("MusicEnable", get_MusicEnable, set_MusicEnable);
		L.RegVar("MusicVolume", get_MusicVolume, set_MusicVolume);
		L.RegVar("SoundVolume", get_SoundVolume, set_SoundVolume);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			// Reading Single from Lua creates and loads the settings on first use, as the C#
			// property does.
			ToLua.PushObject(L, EvreVikSetting.Single);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoundEnable(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			// If the first slot is nil, o stays null and the property read throws; o and the
			// message below are then both handed to the error handler for the report.
			EvreVikSetting obj = (EvreVikSetting)o;
			bool ret = obj.SoundEnable;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundEnable on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MusicEnable(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			bool ret = obj.MusicEnable;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MusicEnable on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MusicVolume(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			float ret = obj.MusicVolume;
			// The float is widened to a Lua number, and set_MusicVolume narrows it back, so a
			// value read and written again round-trips unchanged.
			LuaDLL.lua_pushnumber(L, (double)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MusicVolume on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SoundVolume(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			float ret = obj.SoundVolume;
			LuaDLL.lua_pushnumber(L, (double)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundVolume on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SoundEnable(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			// Slot 2 is type-checked as a boolean before the property is touched, so a failed
			// check leaves the setting as it was.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SoundEnable = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundEnable on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MusicEnable(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.MusicEnable = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MusicEnable on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MusicVolume(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			// Lua numbers arrive as double and are narrowed to float with no range check, so any
			// value, negatives included, reaches MusicVolume.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.MusicVolume = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MusicVolume on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SoundVolume(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			EvreVikSetting obj = (EvreVikSetting)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			// The property drops this silently while sound is disabled, and Lua gets no error in
			// that case.
			obj.SoundVolume = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SoundVolume on a nil value");
		}
	}
}
