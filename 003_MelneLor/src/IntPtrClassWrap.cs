/*
 * Exposes IntPtrClass to Lua through the ToLua binding. Register declares the class and maps each
 * Lua name to a static callback. Each callback reads its arguments from the Lua stack at L, calls
 * into IntPtrClass or IntPtr, pushes one result and returns the count of pushed values. Any
 * exception is caught and handed to toluaL_exception, so it surfaces as a Lua error instead of
 * escaping into native code. GetType, ToString and GetHashCode accept either an IntPtrClass
 * instance or a raw pointer, choosing by the type of the single argument.
 */
using System;
using LuaInterface;
using UnityEngine;

public class IntPtrClassWrap
{
	/// <summary>
	/// Wrapper function utilized to register class libraries
	/// </summary>
	/// <param name="L">Lua state</param>
	public static void Register(LuaState L)
	{
		/*************** initialize the library ***************/
		L.BeginClass(typeof(IntPtrClass), typeof(object));

		/************ register member functions, name will in lua **********/
		L.RegFunction("Zero", Zero);
		L.RegFunction("GetType", GetType);
		L.RegFunction("ToInt32", ToInt32);
		L.RegFunction("ToInt64", ToInt64);
		L.RegFunction("ToString", ToString);
		L.RegFunction("GetHashCode", GetHashCode);
		L.RegFunction("Equalsss", Equalsss);
		// Lua constructs through New, which accepts no arguments and otherwise raises a Lua error.
		L.RegFunction("New", _CreateIntPtrClass);
		L.RegFunction("__tostring", ToLua.op_ToString);

		/*************** end of registration ***************/
		L.EndClass();
	}

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIntPtrClass(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				IntPtrClass obj = new IntPtrClass();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: IntPtrClass.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Zero(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			IntPtr o = IntPtrClass.Zero();
			// Pushed as light userdata, so Lua receives the raw pointer rather than a wrapped
			// object.
			LuaDLL.lua_pushlightuserdata(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetType(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The instance case is tested first; it calls GetType on the IntPtrClass object
			// itself, so it yields the IntPtrClass type, not IntPtr.
			if (count == 1 && TypeChecker.CheckTypes<IntPtrClass>(L, 1))
			{
				IntPtrClass obj = (IntPtrClass)ToLua.ToObject(L, 1);
				Type o = obj.GetType();
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<IntPtr>(L, 1))
			{
				IntPtr intP = ToLua.CheckIntPtr(L, 1);
				Type o = IntPtrClass.GetType(intP);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: IntPtrClass.GetType");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToInt32(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			IntPtr intP = ToLua.CheckIntPtr(L, 1);
			// IntPtr.ToInt32 throws OverflowException for a 64-bit value that does not fit an int;
			// the catch turns that into a Lua error.
			int o = IntPtrClass.ToInt32(intP);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToInt64(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			IntPtr intP = ToLua.CheckIntPtr(L, 1);
			long o = IntPtrClass.ToInt64(intP);
			// Pushed through tolua's int64 push rather than as a plain Lua number, keeping the
			// 64-bit value.
			LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes<IntPtrClass>(L, 1))
			{
				IntPtrClass obj = (IntPtrClass)ToLua.ToObject(L, 1);
				// As with GetType, an instance argument gives the object's own text, not a pointer
				// value.
				string o = obj.ToString();
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<IntPtr>(L, 1))
			{
				IntPtr intP = ToLua.CheckIntPtr(L, 1);
				string o = IntPtrClass.ToString(intP);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: IntPtrClass.ToString");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes<IntPtrClass>(L, 1))
			{
				IntPtrClass obj = (IntPtrClass)ToLua.ToObject(L, 1);
				// The instance case hashes the IntPtrClass object, not a pointer.
				int o = obj.GetHashCode();
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<IntPtr>(L, 1))
			{
				IntPtr intP = ToLua.CheckIntPtr(L, 1);
				int o = IntPtrClass.GetHashCode(intP);
				LuaDLL.lua_pushinteger(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: IntPtrClass.GetHashCode");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <param name="L">IntPtr值，用于Lua解释器交互中</param>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equalsss(IntPtr L)
	{
		try
		{
			// Both arguments must be pointers; the result compares the two pointer values.
			ToLua.CheckArgsCount(L, 2);
			IntPtr intP = ToLua.CheckIntPtr(L, 1);
			IntPtr intP2 = ToLua.CheckIntPtr(L, 2);
			bool o = IntPtrClass.Equalsss(intP, intP2);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
