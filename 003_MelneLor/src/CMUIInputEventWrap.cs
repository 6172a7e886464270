/*
 * Exposes CMUIInputEvent to Lua through ToLua. Register opens a Lua class for it, binds each
 * static helper under its own name, and adds a zero-argument New and a __tostring. Every binding
 * follows one pattern: check the exact argument count, read and type-check each stack slot, call
 * the C# method, then push any result and return how many values were pushed. Exceptions are
 * caught and passed to toluaL_exception, so a failure on the C# side surfaces in Lua as an error.
 */
using System;
using LuaInterface;

public class CMUIInputEventWrap
{
	/// <summary>
	/// The string given to each RegFunction is the name Lua code calls, so renaming one here breaks
	/// Lua callers even if the C# method keeps its name.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CMUIInputEvent), typeof(System.Object));
		L.RegFunction("AddInputChangeEvent", new LuaCSFunction(AddInputChangeEvent));
		L.RegFunction("AddInputSelectEvent", new LuaCSFunction(AddInputSelectEvent));
		L.RegFunction("AddInputSubmitEvent", new LuaCSFunction(AddInputSubmitEvent));
		L.RegFunction("InitHideUIInputArea", new LuaCSFunction(InitHideUIInputArea));
		L.RegFunction("AddProgressBarChangeEvent", new LuaCSFunction(AddProgressBarChangeEvent));
		L.RegFunction("AddSliderChangeEvent", new LuaCSFunction(AddSliderChangeEvent));
		L.RegFunction("ConvertStringToDateTime", new LuaCSFunction(ConvertStringToDateTime));
		L.RegFunction("GetDayDiffer", new LuaCSFunction(GetDayDiffer));
		L.RegFunction("GetTimeNowUtc", new LuaCSFunction(GetTimeNowUtc));
		L.RegFunction("GetNowTimeStamp", new LuaCSFunction(GetNowTimeStamp));
		L.RegFunction("GetTodayTimeStamp", new LuaCSFunction(GetTodayTimeStamp));
		L.RegFunction("StrToTimeStamp", new LuaCSFunction(StrToTimeStamp));
		L.RegFunction("SetOneUIAnchor", new LuaCSFunction(SetOneUIAnchor));
		L.RegFunction("CreatTowerEnemy", new LuaCSFunction(CreatTowerEnemy));
		L.RegFunction("New", new LuaCSFunction(_CreateCMUIInputEvent));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets native Lua code call this static method under
	/// ahead-of-time compilation. New accepts only an empty call; any argument raises a Lua error
	/// naming the constructor.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCMUIInputEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				CMUIInputEvent obj = new CMUIInputEvent();
				ToLua.PushObject(L, obj);
				return 1;
			}
		    else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: CMUIInputEvent.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddInputChangeEvent(IntPtr L)
	{
		try
		{
			// Exactly two values are required, the UIInput and the Lua function. A missing, extra
			// or wrongly typed argument raises a Lua error before any hook is added.
			ToLua.CheckArgsCount(L, 2);
			UIInput arg0 = (UIInput)ToLua.CheckObject<UIInput>(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			CMUIInputEvent.AddInputChangeEvent(arg0, arg1);
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddInputSelectEvent(IntPtr L)
	{
		try
		{
			// Uses the same two-argument check as the change hook, but the C# call adds the
			// handler to onSelect.
			ToLua.CheckArgsCount(L, 2);
			UIInput arg0 = (UIInput)ToLua.CheckObject<UIInput>(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			CMUIInputEvent.AddInputSelectEvent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddInputSubmitEvent(IntPtr L)
	{
		try
		{
			// Here the handler goes on onSubmit; the argument checks are identical to the other
			// two input hooks.
			ToLua.CheckArgsCount(L, 2);
			UIInput arg0 = (UIInput)ToLua.CheckObject<UIInput>(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			CMUIInputEvent.AddInputSubmitEvent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitHideUIInputArea(IntPtr L)
	{
		try
		{
			// Takes only the UIInput; an extra argument is rejected before hideInput is touched.
			ToLua.CheckArgsCount(L, 1);
			UIInput arg0 = (UIInput)ToLua.CheckObject<UIInput>(L, 1);
			CMUIInputEvent.InitHideUIInputArea(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddProgressBarChangeEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The first slot must hold a UIProgressBar, not a UISlider or plain widget, or the
			// check raises a Lua error.
			UIProgressBar arg0 = (UIProgressBar)ToLua.CheckObject<UIProgressBar>(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			CMUIInputEvent.AddProgressBarChangeEvent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddSliderChangeEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UISlider arg0 = (UISlider)ToLua.CheckObject<UISlider>(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			CMUIInputEvent.AddSliderChangeEvent(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ConvertStringToDateTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.String arg0 = ToLua.CheckString(L, 1);
			// The DateTime struct goes back to Lua through PushValue, which handles value types.
			System.DateTime o = CMUIInputEvent.ConvertStringToDateTime(arg0);
			ToLua.PushValue(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDayDiffer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// StackTraits<DateTime>.Check reads a DateTime value from the slot, such as one
			// returned by ConvertStringToDateTime.
			System.DateTime arg0 = StackTraits<System.DateTime>.Check(L, 1);
			int o = CMUIInputEvent.GetDayDiffer(arg0);
			// The truncated day count is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTimeNowUtc(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.DateTime arg0 = StackTraits<System.DateTime>.Check(L, 1);
			System.String o = CMUIInputEvent.GetTimeNowUtc(arg0);
			// The seconds count goes back to Lua as a string, not a number.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetNowTimeStamp(IntPtr L)
	{
		try
		{
			// Takes no arguments, so passing any raises a Lua error.
			ToLua.CheckArgsCount(L, 0);
			System.String o = CMUIInputEvent.GetNowTimeStamp();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTodayTimeStamp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			// An empty string from the C# side, signalling badly formed input, reaches Lua as an
			// empty string, not nil.
			System.String o = CMUIInputEvent.GetTodayTimeStamp(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StrToTimeStamp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			System.String o = CMUIInputEvent.StrToTimeStamp(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetOneUIAnchor(IntPtr L)
	{
		try
		{
			// Six arguments are required: the widget, the anchor target and four offsets.
			ToLua.CheckArgsCount(L, 6);
			UIWidget arg0 = (UIWidget)ToLua.CheckObject<UIWidget>(L, 1);
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			// luaL_checknumber returns a double and the cast truncates toward zero, so an offset
			// of 2.9 from Lua becomes 2 and -2.9 becomes -2.
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
			int arg4 = (int)LuaDLL.luaL_checknumber(L, 5);
			int arg5 = (int)LuaDLL.luaL_checknumber(L, 6);
			CMUIInputEvent.SetOneUIAnchor(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreatTowerEnemy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			// The parent is type-checked through the Type overload of CheckObject, unlike the
			// generic form used for the widget types.
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			CMUIInputEvent.CreatTowerEnemy(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
