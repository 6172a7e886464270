/*
 * Exposes MiniMapCameraManager to Lua through ToLua bindings. Register declares the class with
 * MonoBehaviour as its base and binds one method, equality, string conversion, the static Single
 * and four float fields to the static callbacks below. Each callback reads its arguments from the
 * Lua stack, calls or reads the C# member, pushes any result and returns how many values it
 * pushed. Every exception is caught and handed to toluaL_exception, so no C# exception crosses
 * back into Lua unconverted.
 */
using System;
using LuaInterface;

public class MiniMapCameraManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MiniMapCameraManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetMinMapPosByEntity", GetMinMapPosByEntity);
		// Lua's equality metamethod is routed to op_Equality, while __tostring uses ToLua's shared
		// converter.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Single", get_Single, set_Single);
		L.RegVar("planeWidth", get_planeWidth, set_planeWidth);
		L.RegVar("planeHeight", get_planeHeight, set_planeHeight);
		L.RegVar("boundsX", get_boundsX, set_boundsX);
		L.RegVar("boundsY", get_boundsY, set_boundsY);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMinMapPosByEntity(IntPtr L)
	{
		try
		{
			// Two arguments: the instance at stack index 1, as self in a method call, and the
			// Vector3 at index 2.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject validates the self argument as a MiniMapCameraManager before the call is
			// made.
			MiniMapCameraManager obj = (MiniMapCameraManager)ToLua.CheckObject<MiniMapCameraManager>(L, 1);
			UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 o = obj.GetMinMapPosByEntity(arg0);
			ToLua.Push(L, o);
			// Returns 1 because exactly one value, the converted Vector3, was pushed.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal to
			// null, and to nil on the Lua side.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			// Single is static, so no instance argument is read from the stack.
			ToLua.Push(L, MiniMapCameraManager.Single);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_planeWidth(IntPtr L)
	{
		object o = null;
		try
		{
			// ToObject does no type check; a nil self leaves obj null, the field read throws, and
			// the catch reports it with o and a message naming planeWidth. The other three getters
			// work the same way for their fields.
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float ret = obj.planeWidth;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index planeWidth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_planeHeight(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float ret = obj.planeHeight;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index planeHeight on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_boundsX(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float ret = obj.boundsX;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index boundsX on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_boundsY(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float ret = obj.boundsY;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index boundsY on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Single(IntPtr L)
	{
		try
		{
			// Static setter: the new value is taken from index 2 and index 1 is not read.
			MiniMapCameraManager arg0 = (MiniMapCameraManager)ToLua.CheckObject<MiniMapCameraManager>(L, 2);
			MiniMapCameraManager.Single = arg0;
			// Setters return 0 because they push nothing back.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_planeWidth(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			// luaL_checknumber rejects a non-number at index 2; the Lua number arrives as a double
			// and is narrowed to float. The other float setters follow this same pattern.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.planeWidth = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index planeWidth on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_planeHeight(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.planeHeight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index planeHeight on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_boundsX(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.boundsX = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index boundsX on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_boundsY(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			MiniMapCameraManager obj = (MiniMapCameraManager)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.boundsY = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index boundsY on a nil value");
		}
	}
}
