/*
 * Exposes UIAudioFx to Lua with tolua, registering ReStart, an equality metamethod, a tostring
 * handler and the AudioFxID field. The callbacks use the same stack layout as the page wrapper,
 * with the component at index 1, and route exceptions to toluaL_exception.
 */
using System;
using LuaInterface;

public class UIAudioFxWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIAudioFx), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("ReStart", ReStart);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("AudioFxID", get_AudioFxID, set_AudioFxID);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReStart(IntPtr L)
	{
		try
		{
			// ReStart takes only the component, so call it as fx:ReStart().
			ToLua.CheckArgsCount(L, 1);
			var obj = (UIAudioFx)ToLua.CheckObject<UIAudioFx>(L, 1);
			obj.ReStart();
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
			
			var obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			var obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == treats a destroyed component as null, rather than comparing
			// bare references.
			var flag = obj == obj2;
			LuaDLL.lua_pushboolean(L, flag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AudioFxID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var uiAudioFx = (UIAudioFx)o;
			var audioFxID = uiAudioFx.AudioFxID;
			LuaDLL.lua_pushinteger(L, audioFxID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioFxID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AudioFxID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			var uiAudioFx = (UIAudioFx)o;
			// The Lua number is truncated toward zero to int, so 7.8 sets AudioFxID to 7.
			var audioFxID = (int)LuaDLL.luaL_checknumber(L, 2);
			uiAudioFx.AudioFxID = audioFxID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioFxID on a nil value");
		}
	}
}
