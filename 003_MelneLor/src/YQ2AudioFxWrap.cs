/*
 * Exposes YQ2AudioFx to Lua through ToLua. Register declares the class with MonoBehaviour as its
 * base and binds three methods, equality, tostring and six read/write fields. Each callback reads
 * its arguments from the Lua stack by index, calls into YQ2AudioFx, and pushes any result. It
 * returns the number of values pushed. A thrown exception is handed to toluaL_exception, which
 * reports it to Lua instead of letting it cross into native code.
 */
using System;
using LuaInterface;

public class YQ2AudioFxWrap
{
	/// <summary>
	/// Functions and fields are registered between BeginClass and EndClass; each RegVar pairs one
	/// getter with one setter under the field's name.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YQ2AudioFx), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("ReStart", ReStart);
		L.RegFunction("Go", Go);
		L.RegFunction("GetPacks", GetPacks);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("AudioFxID", get_AudioFxID, set_AudioFxID);
		L.RegVar("LiveTime", get_LiveTime, set_LiveTime);
		L.RegVar("DirX", get_DirX, set_DirX);
		L.RegVar("DirZ", get_DirZ, set_DirZ);
		L.RegVar("shakeManage", get_shakeManage, set_shakeManage);
		L.RegVar("batchRender", get_batchRender, set_batchRender);
		L.EndClass();
	}

	/// <summary>
	/// Each callback is held in a static delegate field, so the delegate stays referenced while
	/// native code holds its pointer.
	/// </summary>
	static LuaCSFunction ReStart = __ReStart;
	static LuaCSFunction Go = __Go;
	static LuaCSFunction GetPacks = __GetPacks;
	static LuaCSFunction op_Equality = __op_Equality;
	static LuaCSFunction get_AudioFxID = __get_AudioFxID;
	static LuaCSFunction get_LiveTime = __get_LiveTime;
	static LuaCSFunction get_DirX = __get_DirX;
	static LuaCSFunction get_DirZ = __get_DirZ;
	static LuaCSFunction get_shakeManage = __get_shakeManage;
	static LuaCSFunction get_batchRender = __get_batchRender;
	static LuaCSFunction set_AudioFxID = __set_AudioFxID;
	static LuaCSFunction set_LiveTime = __set_LiveTime;
	static LuaCSFunction set_DirX = __set_DirX;
	static LuaCSFunction set_DirZ = __set_DirZ;
	static LuaCSFunction set_shakeManage = __set_shakeManage;
	static LuaCSFunction set_batchRender = __set_batchRender;

	/// <summary>
	/// Expects exactly one argument, the instance, which Lua's colon call supplies; it pushes no
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __ReStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)ToLua.CheckObject<YQ2AudioFx>(L, 1);
			obj.ReStart();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a GameObject and a number; the cast truncates the number, so 12.7 becomes ID 12. It
	/// pushes the returned component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __Go(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			YQ2AudioFx o = YQ2AudioFx.Go(arg0,arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static call with just the ID; the resulting list is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __GetPacks(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			System.Collections.Generic.List<string> o = YQ2AudioFx.GetPacks(arg0);
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Uses ToObject rather than a checked read, and compares with UnityEngine.Object's ==, which
	/// also counts a destroyed object as equal to nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = obj == arg0;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter pattern: o is declared outside try so the catch can pass it to toluaL_exception
	/// together with the nil-index message; if the first argument is nil, the cast leaves obj null,
	/// and the field read throws.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __get_AudioFxID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			int ret = obj.AudioFxID;
			// Integer fields go out with lua_pushinteger, while float fields use lua_pushnumber.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioFxID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __get_LiveTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			float ret = obj.LiveTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LiveTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __get_DirX(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			float ret = obj.DirX;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DirX on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __get_DirZ(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			float ret = obj.DirZ;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DirZ on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __get_shakeManage(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			ShakeManage ret = obj.shakeManage;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shakeManage on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __get_batchRender(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			YQ2BatchRender ret = obj.batchRender;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index batchRender on a nil value");
		}
	}

	/// <summary>
	/// Setter pattern: the instance is at index 1 and the new value at index 2, a number truncated
	/// to int here; nothing is pushed, so 0 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __set_AudioFxID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.AudioFxID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AudioFxID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __set_LiveTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.LiveTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LiveTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __set_DirX(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.DirX = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DirX on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __set_DirZ(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.DirZ = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DirZ on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __set_shakeManage(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			// Object setters check the value's type through CheckObject, so a wrong type raises an
			// error before the field changes.
			ShakeManage arg0 = (ShakeManage)ToLua.CheckObject<ShakeManage>(L, 2);
			obj.shakeManage = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index shakeManage on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int __set_batchRender(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YQ2AudioFx obj = (YQ2AudioFx)o;
			YQ2BatchRender arg0 = (YQ2BatchRender)ToLua.CheckObject<YQ2BatchRender>(L, 2);
			obj.batchRender = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index batchRender on a nil value");
		}
	}
}
