/*
 * Exposes VersionConfig to Lua through tolua. Register declares the class, a New constructor and a
 * getter/setter pair for each of ten fields, and it must run on a LuaState before Lua can use the
 * type. New pushes a fresh VersionConfig. Every getter reads the instance from stack slot 1 and
 * pushes one field. Every setter reads slot 1, checks the new value in slot 2, assigns it and
 * writes the instance back to slot 1 with SetBack. Exceptions go to toluaL_exception with a
 * message naming the field.
 */
using System;
using LuaInterface;

public class VersionConfigWrap
{
	public static void Register(LuaState L)
	{
		// No base type is given here, so the class is registered without a parent.
		L.BeginClass(typeof(VersionConfig), null);
		L.RegFunction("New", _CreateVersionConfig);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// The Lua-visible field name comes from this string, not from the property, so both sides
		// must be kept matched by hand.
		L.RegVar("ResourceUrl", get_ResourceUrl, set_ResourceUrl);
		L.RegVar("StandlyResourceUrl", get_StandlyResourceUrl, set_StandlyResourceUrl);
		L.RegVar("LatestVersion", get_LatestVersion, set_LatestVersion);
		L.RegVar("PacketVersion", get_PacketVersion, set_PacketVersion);
		L.RegVar("AppDownloadUrl", get_AppDownloadUrl, set_AppDownloadUrl);
		// ForChannel is the only array field; all the others carry single strings.
		L.RegVar("ForChannel", get_ForChannel, set_ForChannel);
		L.RegVar("StateCode", get_StateCode, set_StateCode);
		L.RegVar("IsShowDLMsgBox", get_IsShowDLMsgBox, set_IsShowDLMsgBox);
		L.RegVar("IsShowUnZipMsgBox", get_IsShowUnZipMsgBox, set_IsShowUnZipMsgBox);
		L.RegVar("IsShowLuaUnZipMsgBox", get_IsShowLuaUnZipMsgBox, set_IsShowLuaUnZipMsgBox);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateVersionConfig(IntPtr L)
	{
		// Unlike UserDatas.New, the argument count is not checked, so any arguments passed are
		// ignored.
		ToLua.PushValue(L, new VersionConfig());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ResourceUrl(IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever was read from slot 1 to the
		// error report.
		object o = null;

		try
		{
			// Slot 1 holds the VersionConfig instance the field is read from; a wrong type fails
			// at the cast and lands in the catch.
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String ret = obj.ResourceUrl;
			// Exactly one value, the field's string, is returned to Lua.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// The message names the field, so a Lua-side error shows which access failed.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ResourceUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StandlyResourceUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// StandlyResourceUrl is read the same way as ResourceUrl, as a plain string with no
			// fallback logic here.
			System.String ret = obj.StandlyResourceUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StandlyResourceUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LatestVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// The version is passed to Lua as text, unparsed.
			System.String ret = obj.LatestVersion;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LatestVersion on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PacketVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String ret = obj.PacketVersion;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PacketVersion on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AppDownloadUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String ret = obj.AppDownloadUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppDownloadUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ForChannel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// The string array goes through ToLua.Push rather than lua_pushstring because it is an
			// array.
			System.String[] ret = obj.ForChannel;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ForChannel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StateCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// StateCode is a string on the C# side, so Lua receives text, not a number.
			System.String ret = obj.StateCode;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StateCode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsShowDLMsgBox(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// The IsShow flags are strings in VersionConfig, so Lua reads them as text rather than
			// booleans.
			System.String ret = obj.IsShowDLMsgBox;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShowDLMsgBox on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsShowUnZipMsgBox(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String ret = obj.IsShowUnZipMsgBox;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShowUnZipMsgBox on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsShowLuaUnZipMsgBox(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String ret = obj.IsShowLuaUnZipMsgBox;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShowLuaUnZipMsgBox on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ResourceUrl(IntPtr L)
	{
		object o = null;

		try
		{
			// Setters read the instance from slot 1 and the new value from slot 2, the order in
			// which Lua passes target and value for a field assignment.
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// CheckString validates slot 2, so a value of the wrong type raises an error before
			// the field is touched.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ResourceUrl = arg0;
			// If VersionConfig is a value type, the cast yields a copy, and without this
			// write-back the assignment would not reach the Lua-held value.
			ToLua.SetBack(L, 1, obj);
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ResourceUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StandlyResourceUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.StandlyResourceUrl = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StandlyResourceUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LatestVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			// LatestVersion is stored exactly as given; no format check happens here.
			obj.LatestVersion = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LatestVersion on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PacketVersion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.PacketVersion = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PacketVersion on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AppDownloadUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			// AppDownloadUrl accepts any string; no URL check happens here.
			obj.AppDownloadUrl = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AppDownloadUrl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ForChannel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			// ForChannel needs a string array in slot 2, checked by CheckStringArray instead of
			// CheckString.
			System.String[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.ForChannel = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ForChannel on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StateCode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.StateCode = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StateCode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsShowDLMsgBox(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			// The flag is checked as a string, so Lua must pass text rather than a boolean.
			obj.IsShowDLMsgBox = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShowDLMsgBox on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsShowUnZipMsgBox(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.IsShowUnZipMsgBox = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShowUnZipMsgBox on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsShowLuaUnZipMsgBox(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			VersionConfig obj = (VersionConfig)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			// This setter follows the same pattern of assign, write back and return 0; only the
			// field and the message differ.
			obj.IsShowLuaUnZipMsgBox = arg0;
			ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsShowLuaUnZipMsgBox on a nil value");
		}
	}
}
