/*
 * Exposes QKSDKUserMgr to Lua through ToLua. Register, run against a LuaState, binds three
 * server-lookup methods, a zero-argument constructor, a tostring hook and nine fields to static
 * callbacks. Each callback reads its arguments from the Lua stack, calls into QKSDKUserMgr, pushes
 * any result and returns how many values it pushed. Instance members expect the object in stack
 * slot 1, and setters expect the new value in slot 2. C# exceptions are caught and turned into Lua
 * errors instead of being left to cross the native boundary.
 */
using System;
using LuaInterface;
using QKSDKUtils;
using UnityEngine;

public class QKSDKUserMgrWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table that every following RegFunction and RegVar attaches
		// to, and EndClass closes it, so all registrations must stay between the two calls.
		L.BeginClass(typeof(QKSDKUserMgr), typeof(object), null);
		L.RegFunction("GetLastServer", GetLastServer);
		L.RegFunction("GetCurSelServer", GetCurSelServer);
		L.RegFunction("GetLastNew", GetLastNew);
		// Lua creates instances through New, which maps to the constructor wrapper below.
		L.RegFunction("New", _CreateQKSDKUserMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("OnQKSDKUserUpdateFinish", get_OnQKSDKUserUpdateFinish, set_OnQKSDKUserUpdateFinish);
		L.RegVar("Single", get_Single, null);
		L.RegVar("LastSvrID", get_LastSvrID, set_LastSvrID);
		L.RegVar("LastPointID", get_LastPointID, set_LastPointID);
		L.RegVar("CurSvrID", get_CurSvrID, set_CurSvrID);
		// A null setter makes the field read-only from Lua, as with EntryUrl, MultPaymentLimit,
		// PointID, SDKUser and Single.
		L.RegVar("EntryUrl", get_EntryUrl, null);
		L.RegVar("MultPaymentLimit", get_MultPaymentLimit, null);
		L.RegVar("PointID", get_PointID, null);
		L.RegVar("SDKUser", get_SDKUser, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction that native Lua code calls back into.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateQKSDKUserMgr(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only a call with no arguments constructs. QKSDKUserMgr.New(x) leaves a stack top of
			// 1 and raises a Lua error instead.
			if (num == 0)
			{
				QKSDKUserMgr obj = new QKSDKUserMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: QKSDKUserMgr.New");
		}
		catch (Exception ex)
		{
			// Any exception thrown during construction is reported to Lua as an error rather than
			// escaping into native code.
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLastServer(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, the instance passed by a colon call such as
			// mgr:GetLastServer(). Extra or missing arguments raise an error.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds a QKSDKUserMgr before the method is called.
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)ToLua.CheckObject<QKSDKUserMgr>(L, 1);
			ServerItem lastServer = qKSDKUserMgr.GetLastServer();
			ToLua.PushValue(L, lastServer);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurSelServer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)ToLua.CheckObject<QKSDKUserMgr>(L, 1);
			ServerItem currSelServer = qKSDKUserMgr.GetCurSelServer();
			ToLua.PushValue(L, currSelServer);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLastNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)ToLua.CheckObject<QKSDKUserMgr>(L, 1);
			ServerItem lastNew = qKSDKUserMgr.GetLastNew();
			ToLua.PushValue(L, lastNew);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnQKSDKUserUpdateFinish(IntPtr L)
	{
		try
		{
			// The static event is read without touching the stack, so any arguments Lua passes are
			// ignored.
			ToLua.PushObject(L, QKSDKUserMgr.OnQKSDKUserUpdateFinish);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Single(IntPtr L)
	{
		try
		{
			// Single is read the same way and needs no instance.
			ToLua.PushObject(L, QKSDKUserMgr.Single);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastSvrID(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception together
		// with the nil-index message.
		object obj = null;
		try
		{
			// ToObject does no type check. A wrong type fails at the cast on the next line, and a
			// nil self fails when the property is read.
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			string lastSvrID = qKSDKUserMgr.LastSvrID;
			LuaDLL.lua_pushstring(L, lastSvrID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LastSvrID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastPointID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			string lastPointID = qKSDKUserMgr.LastPointID;
			LuaDLL.lua_pushstring(L, lastPointID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LastPointID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CurSvrID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			string curSvrID = qKSDKUserMgr.CurSvrID;
			LuaDLL.lua_pushstring(L, curSvrID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index CurSvrID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EntryUrl(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			string entryUrl = qKSDKUserMgr.EntryUrl;
			LuaDLL.lua_pushstring(L, entryUrl);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EntryUrl on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MultPaymentLimit(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			int multPaymentLimit = qKSDKUserMgr.MultPaymentLimit;
			// MultPaymentLimit is the only field here pushed as a Lua integer rather than a string
			// or object.
			LuaDLL.lua_pushinteger(L, multPaymentLimit);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index MultPaymentLimit on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PointID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			string pointID = qKSDKUserMgr.PointID;
			LuaDLL.lua_pushstring(L, pointID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index PointID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SDKUser(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			QKSDKUser sDKUser = qKSDKUserMgr.SDKUser;
			// The SDKUser object is pushed as a userdata reference for Lua to index further.
			ToLua.PushObject(L, sDKUser);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index SDKUser on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnQKSDKUserUpdateFinish(IntPtr L)
	{
		try
		{
			// Lua's assignment passes the class table in slot 1 and the value in slot 2. This
			// setter is static and uses only slot 2, and CheckObject rejects anything that is not
			// a QKEvent.
			QKEvent onQKSDKUserUpdateFinish = (QKEvent)ToLua.CheckObject<QKEvent>(L, 2);
			QKSDKUserMgr.OnQKSDKUserUpdateFinish = onQKSDKUserUpdateFinish;
			// Setters return 0 because they push no result.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastSvrID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			// The new value comes from slot 2. CheckString raises a Lua error on a value it cannot
			// accept, and the field stays unchanged.
			string lastSvrID = ToLua.CheckString(L, 2);
			qKSDKUserMgr.LastSvrID = lastSvrID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LastSvrID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastPointID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			string lastPointID = ToLua.CheckString(L, 2);
			// LastPointID is assigned only after the instance and the value have both been read
			// from the stack.
			qKSDKUserMgr.LastPointID = lastPointID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LastPointID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CurSvrID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			QKSDKUserMgr qKSDKUserMgr = (QKSDKUserMgr)obj;
			// CurSvrID is read back by get_CurSvrID as a plain string.
			string curSvrID = ToLua.CheckString(L, 2);
			qKSDKUserMgr.CurSvrID = curSvrID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index CurSvrID on a nil value");
		}
	}
}
