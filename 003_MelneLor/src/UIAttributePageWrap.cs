/*
 * Exposes UIAttributePage to Lua through the tolua binding. Register declares the class and maps
 * two methods, an equality metamethod, a tostring handler and seven fields to the static callbacks
 * below. Each callback reads from the Lua stack of the calling state, with the page at index 1 and
 * any new value at index 2. It returns how many results it pushed. Each callback catches its
 * exceptions and hands them to LuaDLL.toluaL_exception.
 */
using System;
using LuaInterface;

public class UIAttributePageWrap
{
	public static void Register(LuaState L)
	{
		// MonoBehaviour is given as the base type, so the Lua class is linked to the MonoBehaviour
		// binding as its parent.
		L.BeginClass(typeof(UIAttributePage), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetActivity", SetActivity);
		L.RegFunction("SetHide", SetHide);
		// __eq lets Lua's == compare two pages through Unity's equality instead of raw userdata
		// identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback. Reading the field in Lua calls get_X,
		// and assigning it calls set_X with the new value at stack index 2.
		L.RegVar("ActivityButton", get_ActivityButton, set_ActivityButton);
		L.RegVar("InactiveButton", get_InactiveButton, set_InactiveButton);
		L.RegVar("Page", get_Page, set_Page);
		L.RegVar("Activity", get_Activity, set_Activity);
		L.RegVar("IsHide", get_IsHide, set_IsHide);
		L.RegVar("FadeTime", get_FadeTime, set_FadeTime);
		L.RegVar("TabGrop", get_TabGrop, set_TabGrop);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActivity(IntPtr L)
	{
		try
		{
			// Exactly one argument, the page itself, is accepted; a colon call such as
			// page:SetActivity() supplies it.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject with the type argument rejects a value at index 1 that is not a
			// UIAttributePage, rather than casting blindly.
			var obj = (UIAttributePage)ToLua.CheckObject<UIAttributePage>(L, 1);
			obj.SetActivity();
			// Returning 0 tells Lua the call produced no results.
			return 0;
		}
		catch (Exception e)
		{
			// Turns the exception into a Lua error instead of letting it unwind through the native
			// call boundary.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetHide(IntPtr L)
	{
		try
		{
			// Two arguments are required: the page and the flag, so page:SetHide(true) passes this
			// check.
			ToLua.CheckArgsCount(L, 2);
			var obj = (UIAttributePage)ToLua.CheckObject<UIAttributePage>(L, 1);
			// The flag is read with a checking call rather than a plain conversion.
			var flag = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetHide(flag);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object, so a non-Unity value makes the cast
			// throw and the catch turns it into a Lua error.
			var obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			var obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object
			// as null, not plain reference comparison.
			var flag = obj == obj2;
			LuaDLL.lua_pushboolean(L, flag);
			// One result, the boolean, is left on the stack for Lua.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityButton(IntPtr L)
	{
		// o is declared before the try so the catch can pass whatever was fetched, possibly null,
		// to the error handler.
		object o = null;

		try
		{
			// No type check is made here. A value of the wrong type fails at the cast below, and a
			// nil page fails on the property read; both land in the catch.
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var activityButton = attributePage.ActivityButton;
			// The field holds a GameObject, as the matching setter shows, and PushSealed pushes it
			// as userdata for that type.
			ToLua.PushSealed(L, activityButton);
			return 1;
		}
		catch (Exception e)
		{
			// Passing o with a message naming the field lets a script that indexes a nil page get
			// an error that says which field it tried.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ActivityButton on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_InactiveButton(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var inactiveButton = attributePage.InactiveButton;
			ToLua.PushSealed(L, inactiveButton);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index InactiveButton on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Page(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var page = attributePage.Page;
			ToLua.PushSealed(L, page);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Page on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Activity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var activity = attributePage.Activity;
			// Activity is returned to Lua as a boolean.
			LuaDLL.lua_pushboolean(L, activity);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Activity on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsHide(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var isHide = attributePage.IsHide;
			LuaDLL.lua_pushboolean(L, isHide);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsHide on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FadeTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var fadeTime = attributePage.FadeTime;
			// FadeTime goes out as a Lua number.
			LuaDLL.lua_pushnumber(L, fadeTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FadeTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TabGrop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var tabGrop = attributePage.TabGrop;
			// TabGrop goes out as a Lua integer.
			LuaDLL.lua_pushinteger(L, tabGrop);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TabGrop on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ActivityButton(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			// The new value at index 2 must be a GameObject; CheckObject with that type rejects
			// anything else before the field is touched.
			var activityButton = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			attributePage.ActivityButton = activityButton;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ActivityButton on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_InactiveButton(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var inactiveButton = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			attributePage.InactiveButton = inactiveButton;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index InactiveButton on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Page(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var page = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			attributePage.Page = page;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Page on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Activity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			// Only a boolean is taken from index 2 here, read through the same checking call as
			// SetHide.
			var activity = LuaDLL.luaL_checkboolean(L, 2);
			attributePage.Activity = activity;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Activity on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsHide(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			var isHide = LuaDLL.luaL_checkboolean(L, 2);
			attributePage.IsHide = isHide;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsHide on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FadeTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			// Lua numbers arrive as double and are narrowed to float, so precision beyond float's
			// is lost.
			var fadeTime = (float)LuaDLL.luaL_checknumber(L, 2);
			attributePage.FadeTime = fadeTime;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FadeTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TabGrop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var attributePage = (UIAttributePage)o;
			// The cast truncates toward zero: 2.9 becomes 2 and -1.5 becomes -1.
			var tabGrop = (int)LuaDLL.luaL_checknumber(L, 2);
			attributePage.TabGrop = tabGrop;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TabGrop on a nil value");
		}
	}
}
