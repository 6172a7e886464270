/*
 * Exposes DrawRoleMapPos to Lua through ToLua. Register declares the class with MonoBehaviour as
 * its base and binds equality, string conversion and the three public fields to the callbacks
 * below. Each callback reads the instance from stack slot 1. It returns how many values it pushed,
 * or the result of toluaL_exception when anything throws.
 */
using System;
using LuaInterface;

public class DrawRoleMapPosWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass must bracket every RegFunction and RegVar call so the bindings
		// attach to this class's table.
		L.BeginClass(typeof(DrawRoleMapPos), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(DrawRoleMapPosWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each field gets a getter and setter pair, so Lua reads and writes go straight through to
		// the component's fields.
		L.RegVar("FlagPlayer", new LuaCSFunction(DrawRoleMapPosWrap.get_FlagPlayer), new LuaCSFunction(DrawRoleMapPosWrap.set_FlagPlayer));
		L.RegVar("RoleTag", new LuaCSFunction(DrawRoleMapPosWrap.get_RoleTag), new LuaCSFunction(DrawRoleMapPosWrap.set_RoleTag));
		L.RegVar("ImgObj", new LuaCSFunction(DrawRoleMapPosWrap.get_ImgObj), new LuaCSFunction(DrawRoleMapPosWrap.set_ImgObj));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded equality, so a destroyed object compares equal
			// to null rather than by reference alone.
			bool o = obj == obj2;
			LuaDLL.lua_pushboolean(L, o);
			// Lua C functions return their pushed result count; one boolean was pushed.
			result = 1;
		}
		catch (Exception e)
		{
			// Turns the exception into a Lua error instead of letting it cross the native
			// boundary.
			result = LuaDLL.toluaL_exception(L, e, null, string.Empty);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FlagPlayer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A null or wrong-typed first argument throws here, and the catch reports it with the
			// field-specific nil-index message.
			DrawRoleMapPos drawRoleMapPos = (DrawRoleMapPos)obj;
			UnityEngine.GameObject flagPlayer = drawRoleMapPos.FlagPlayer;
			// GameObject is pushed through the sealed-type path.
			ToLua.PushSealed<UnityEngine.GameObject>(L, flagPlayer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FlagPlayer on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RoleTag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DrawRoleMapPos drawRoleMapPos = (DrawRoleMapPos)obj;
			ERoleType roleTag = drawRoleMapPos.RoleTag;
			// The enum value is pushed through the general Push overload.
			ToLua.Push(L, roleTag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index RoleTag on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ImgObj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DrawRoleMapPos drawRoleMapPos = (DrawRoleMapPos)obj;
			UnityEngine.GameObject imgObj = drawRoleMapPos.ImgObj;
			ToLua.PushSealed<UnityEngine.GameObject>(L, imgObj);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ImgObj on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FlagPlayer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DrawRoleMapPos drawRoleMapPos = (DrawRoleMapPos)obj;
			// CheckObject verifies that argument 2 is a GameObject and raises a Lua error
			// otherwise.
			UnityEngine.GameObject flagPlayer = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			drawRoleMapPos.FlagPlayer = flagPlayer;
			// Setters push nothing, so they report zero results.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FlagPlayer on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RoleTag(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DrawRoleMapPos drawRoleMapPos = (DrawRoleMapPos)obj;
			// The checked value comes back boxed and is unboxed to the enum here.
			ERoleType roleTag = (ERoleType)ToLua.CheckObject(L, 2, typeof(ERoleType));
			drawRoleMapPos.RoleTag = roleTag;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index RoleTag on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ImgObj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DrawRoleMapPos drawRoleMapPos = (DrawRoleMapPos)obj;
			UnityEngine.GameObject imgObj = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			drawRoleMapPos.ImgObj = imgObj;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ImgObj on a nil value");
		}
		return result;
	}
}
