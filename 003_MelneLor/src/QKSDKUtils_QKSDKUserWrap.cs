/*
 * Exposes QKSDKUser to Lua through tolua. Register declares the class with a zero-argument
 * constructor, a tostring hook and thirteen properties, and wires each property to a static getter
 * and setter below. Every accessor is a LuaCSFunction that reads the receiver from stack slot 1
 * and casts it to QKSDKUser. A getter then pushes the property's value and returns 1, while a
 * setter reads slot 2, assigns it and returns 0. Strings, 64-bit integers, 32-bit integers and the
 * GameData list each use their own push and check helpers, and every exception is caught and
 * turned into a Lua error through toluaL_exception.
 */
using System;
using QKSDKUtils;
using LuaInterface;


public class QKSDKUtils_QKSDKUserWrap 
{
	/// <summary>
	/// Every RegFunction and RegVar call goes to the class opened by BeginClass, so these calls
	/// have to stay between BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// QKSDKUser is registered with System.Object as its base. The string given to each RegVar
		// is the key Lua scripts use, so renaming one here changes the script-side field name
		// without touching the C# property.
		L.BeginClass(typeof(QKSDKUser), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(_CreateQKSDKUtils_QKSDKUser));
		// __tostring goes to the shared ToLua.op_ToString helper rather than to a function of this
		// class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("UserId", new LuaCSFunction(get_UserId), new LuaCSFunction(set_UserId));
		L.RegVar("Account", new LuaCSFunction(get_Account), new LuaCSFunction(set_Account));
		L.RegVar("FromType", new LuaCSFunction(get_FromType), new LuaCSFunction(set_FromType));
		L.RegVar("LastLoginTime", new LuaCSFunction(get_LastLoginTime), new LuaCSFunction(set_LastLoginTime));
		L.RegVar("LastLoginIP", new LuaCSFunction(get_LastLoginIP), new LuaCSFunction(set_LastLoginIP));
		L.RegVar("LastLoginZone", new LuaCSFunction(get_LastLoginZone), new LuaCSFunction(set_LastLoginZone));
		L.RegVar("PhoneNum", new LuaCSFunction(get_PhoneNum), new LuaCSFunction(set_PhoneNum));
		L.RegVar("RegistTime", new LuaCSFunction(get_RegistTime), new LuaCSFunction(set_RegistTime));
		L.RegVar("Birthday", new LuaCSFunction(get_Birthday), new LuaCSFunction(set_Birthday));
		L.RegVar("Token", new LuaCSFunction(get_Token), new LuaCSFunction(set_Token));
		L.RegVar("GuestMode", new LuaCSFunction(get_GuestMode), new LuaCSFunction(set_GuestMode));
		L.RegVar("RealAuth", new LuaCSFunction(get_RealAuth), new LuaCSFunction(set_RealAuth));
		L.RegVar("GameData", new LuaCSFunction(get_GameData), new LuaCSFunction(set_GameData));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateQKSDKUtils_QKSDKUser(IntPtr L)
	{
		try
		{
			// For a called function, lua_gettop gives the number of values on the stack, which is
			// the number of arguments passed.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				QKSDKUser obj = new QKSDKUser();
				ToLua.PushObject(L, obj);
                // Returning 1 tells Lua that one result, the new object, was left on the stack.
                return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: QKSDKUtils.QKSDKUser.New");
			}
		}
		catch (Exception e)
		{
			// Any exception from the constructor is converted into a Lua error instead of
			// unwinding across the native call boundary.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UserId(IntPtr L)
	{
		// Declared before the try so the catch can pass whatever was read, possibly still null, to
		// toluaL_exception along with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// The direct cast throws if slot 1 holds another type. If slot 1 is null, the cast
			// succeeds and the property read on the next line throws instead; either way control
			// ends in the catch.
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.UserId;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Account(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.Account;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Account on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FromType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.FromType;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FromType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastLoginTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// LastLoginTime, RegistTime and Birthday are Int64. They are pushed with
			// tolua_pushint64 instead of lua_pushinteger, and their setters read them back with
			// tolua_checkint64.
			System.Int64 ret = obj.LastLoginTime;
			LuaDLL.tolua_pushint64(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastLoginTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastLoginIP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.LastLoginIP;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastLoginIP on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastLoginZone(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.LastLoginZone;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastLoginZone on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PhoneNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.PhoneNum;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PhoneNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RegistTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.Int64 ret = obj.RegistTime;
			LuaDLL.tolua_pushint64(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RegistTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Birthday(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.Int64 ret = obj.Birthday;
			LuaDLL.tolua_pushint64(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Birthday on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Token(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String ret = obj.Token;
			LuaDLL.lua_pushstring(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Token on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GuestMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// GuestMode and RealAuth are Int32 and are pushed as plain Lua integers.
			System.Int32 ret = obj.GuestMode;
			LuaDLL.lua_pushinteger(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GuestMode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RealAuth(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.Int32 ret = obj.RealAuth;
			LuaDLL.lua_pushinteger(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RealAuth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GameData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.Collections.Generic.List<QKSDKUtils.QKSDKGameData> ret = obj.GameData;
			// The list is pushed with PushSealed, the object-push helper, rather than with a
			// primitive push. set_GameData expects the same List type back.
			ToLua.PushSealed(L, ret);
            return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameData on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// CheckString fails before the assignment when slot 2 is not a string, so in that case
			// the property keeps its old value.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.UserId = arg0;
            return 0;
		}
		catch (Exception e)
		{
			// The catch reuses the getter's nil-index message, so a failed write also reports as
			// an index error on UserId.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserId on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Account(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.Account = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Account on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FromType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.FromType = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FromType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastLoginTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// Read as Int64 to match the getter, which pushes this property with tolua_pushint64.
			System.Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.LastLoginTime = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastLoginTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastLoginIP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.LastLoginIP = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastLoginIP on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LastLoginZone(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.LastLoginZone = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LastLoginZone on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PhoneNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.PhoneNum = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PhoneNum on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RegistTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.RegistTime = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RegistTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Birthday(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.Birthday = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Birthday on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Token(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.Token = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Token on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GuestMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// luaL_checknumber returns a double, and the explicit cast truncates toward zero.
			// Setting GuestMode to 2.9 stores 2, and setting it to -1.5 stores -1; no range check
			// is made here.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.GuestMode = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GuestMode on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RealAuth(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// Uses the same truncating conversion as set_GuestMode, so 1.0 stores 1 and 0.99
			// stores 0.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.RealAuth = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RealAuth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GameData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QKSDKUser obj = (QKSDKUser)o;
			// CheckObject validates slot 2 against List<QKSDKGameData> before the cast. A value
			// that is not that list type fails before GameData is replaced.
			System.Collections.Generic.List<QKSDKUtils.QKSDKGameData> arg0 = (System.Collections.Generic.List<QKSDKUtils.QKSDKGameData>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<QKSDKUtils.QKSDKGameData>));
			obj.GameData = arg0;
            return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GameData on a nil value");
		}
	}
}
