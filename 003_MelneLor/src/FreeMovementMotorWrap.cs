/*
 * Binds FreeMovementMotor to Lua as a subclass of MovementMotor, with equality, string conversion
 * and three float fields that Lua can read and write. Each getter reads the instance from stack
 * slot 1 and pushes the field as a number; each setter reads the instance from slot 1 and the new
 * value from slot 2. On failure the object that was read, possibly null, goes to toluaL_exception
 * with a message about indexing a nil value.
 */
using System;
using LuaInterface;

public class FreeMovementMotorWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FreeMovementMotor), typeof(MovementMotor));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("walkingSpeed", get_walkingSpeed, set_walkingSpeed);
		L.RegVar("walkingSnappyness", get_walkingSnappyness, set_walkingSnappyness);
		L.RegVar("truningSmoothing", get_truningSmoothing, set_truningSmoothing);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so two references to one object are equal
			// and a destroyed object compares equal to a null reference.
			bool o = obj==obj2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_walkingSpeed(IntPtr L)
	{
		// Declared outside the try so the catch can hand the object, still null if ToObject threw,
		// to toluaL_exception.
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 is not a FreeMovementMotor the cast throws, and the catch turns that into
			// a Lua error.
			FreeMovementMotor obj = (FreeMovementMotor)o;
			float ret = obj.walkingSpeed;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index walkingSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_walkingSnappyness(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FreeMovementMotor obj = (FreeMovementMotor)o;
			float ret = obj.walkingSnappyness;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index walkingSnappyness on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_truningSmoothing(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FreeMovementMotor obj = (FreeMovementMotor)o;
			float ret = obj.truningSmoothing;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index truningSmoothing on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_walkingSpeed(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FreeMovementMotor obj = (FreeMovementMotor)o;
			// luaL_checknumber raises a Lua error when slot 2 is not a number; the double it
			// returns is narrowed to float.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.walkingSpeed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index walkingSpeed on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_walkingSnappyness(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FreeMovementMotor obj = (FreeMovementMotor)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.walkingSnappyness = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index walkingSnappyness on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_truningSmoothing(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FreeMovementMotor obj = (FreeMovementMotor)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.truningSmoothing = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index truningSmoothing on a nil value");
		}
	}
}
