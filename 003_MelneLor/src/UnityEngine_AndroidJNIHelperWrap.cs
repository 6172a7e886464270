/*
 * Exposes the static members of UnityEngine.AndroidJNIHelper to Lua scripts through ToLua.
 * Register opens a class table, adds each wrapper function and the debug property, and then closes
 * the table; registrations only land between BeginClass and EndClass. Each wrapper reads its
 * arguments from the Lua stack and picks an overload by argument count and, where counts clash, by
 * the Lua types at given positions. It then calls the Unity method and pushes the result. It
 * returns the number of values pushed, and any .NET exception is turned into a Lua error by
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class UnityEngine_AndroidJNIHelperWrap
{
	public static void Register(LuaState L)
	{
		// The second argument names System.Object as the base type, so the Lua class inherits
		// nothing from another wrapped type.
		L.BeginClass(typeof(UnityEngine.AndroidJNIHelper), typeof(System.Object));
		L.RegFunction("GetConstructorID", new LuaCSFunction(GetConstructorID));
		L.RegFunction("GetMethodID", new LuaCSFunction(GetMethodID));
		L.RegFunction("GetFieldID", new LuaCSFunction(GetFieldID));
		L.RegFunction("CreateJavaRunnable", new LuaCSFunction(CreateJavaRunnable));
		L.RegFunction("CreateJavaProxy", new LuaCSFunction(CreateJavaProxy));
		L.RegFunction("ConvertToJNIArray", new LuaCSFunction(ConvertToJNIArray));
		L.RegFunction("CreateJNIArgArray", new LuaCSFunction(CreateJNIArgArray));
		L.RegFunction("DeleteJNIArgArray", new LuaCSFunction(DeleteJNIArgArray));
		L.RegFunction("GetSignature", new LuaCSFunction(GetSignature));
		// The shared ToLua string conversion gives Lua's tostring a result for this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// debug is a variable rather than a function, so Lua reads and assigns it like a field,
		// and each access runs get_debug or set_debug.
		L.RegVar("debug", new LuaCSFunction(get_debug), new LuaCSFunction(set_debug));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetConstructorID(IntPtr L)
	{
		try
		{
			// The argument count on the Lua stack chooses the overload below.
			int count = LuaDLL.lua_gettop(L);

			// signature: System.IntPtr AndroidJNIHelper.GetConstructorID(System.IntPtr clazz)
			if (count == 1)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetConstructorID(arg0);
				// The JNI ID goes back to Lua as a raw pointer (light userdata), which Lua can
				// only pass back into calls like these.
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetConstructorID(System.IntPtr clazz, System.Object[] args)
			else if (count == 2 && TypeChecker.CheckTypes<object[]>(L, 2))
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.Object[] arg1 = ToLua.ToObjectArray(L, 2);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetConstructorID(arg0, arg1);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetConstructorID(System.IntPtr clazz, System.String signature)
			else if (count == 2 && TypeChecker.CheckTypes<string>(L, 2))
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.ToString(L, 2);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetConstructorID(arg0, arg1);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			else
			{
				// Any other count or type mix ends here with a Lua error that names the method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.AndroidJNIHelper.GetConstructorID");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMethodID(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// signature: System.IntPtr AndroidJNIHelper.GetMethodID(System.IntPtr classRef, System.String methodName)
			if (count == 2)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetMethodID(arg0, arg1);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetMethodID(System.IntPtr classRef, System.String methodName, System.String signature)
			else if (count == 3)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetMethodID(arg0, arg1, arg2);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetMethodID(System.IntPtr classRef, System.String methodName, System.Object[] args, System.Boolean isStatic)
			else if (count == 4 && TypeChecker.CheckTypes<object[], bool>(L, 3))
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.Object[] arg2 = ToLua.ToObjectArray(L, 3);
				System.Boolean arg3 = LuaDLL.lua_toboolean(L, 4);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetMethodID(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetMethodID(System.IntPtr classRef, System.String methodName, System.String signature, System.Boolean isStatic)
			else if (count == 4 && TypeChecker.CheckTypes<string, bool>(L, 3))
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.ToString(L, 3);
				System.Boolean arg3 = LuaDLL.lua_toboolean(L, 4);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetMethodID(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.AndroidJNIHelper.GetMethodID");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFieldID(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// signature: System.IntPtr AndroidJNIHelper.GetFieldID(System.IntPtr classRef, System.String fieldName)
			if (count == 2)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetFieldID(arg0, arg1);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetFieldID(System.IntPtr classRef, System.String fieldName, System.String signature)
			else if (count == 3)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetFieldID(arg0, arg1, arg2);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			// signature: System.IntPtr AndroidJNIHelper.GetFieldID(System.IntPtr classRef, System.String fieldName, System.String signature, System.Boolean isStatic)
			else if (count == 4)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				// No type test precedes this branch, so luaL_checkboolean validates the flag
				// itself and fails on a non-boolean.
				System.Boolean arg3 = LuaDLL.luaL_checkboolean(L, 4);
				System.IntPtr o = UnityEngine.AndroidJNIHelper.GetFieldID(arg0, arg1, arg2, arg3);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.AndroidJNIHelper.GetFieldID");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateJavaRunnable(IntPtr L)
	{
		try
		{
			// Exactly one argument is required; any other count raises an error before conversion.
			ToLua.CheckArgsCount(L, 1);
			// CheckDelegate turns the Lua value at position 1 into an AndroidJavaRunnable delegate
			// that Unity can hand to Java.
			UnityEngine.AndroidJavaRunnable arg0 = (UnityEngine.AndroidJavaRunnable)ToLua.CheckDelegate<UnityEngine.AndroidJavaRunnable>(L, 1);
			System.IntPtr o = UnityEngine.AndroidJNIHelper.CreateJavaRunnable(arg0);
			LuaDLL.lua_pushlightuserdata(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateJavaProxy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The argument must already be a wrapped AndroidJavaProxy object, not a plain Lua
			// table.
			UnityEngine.AndroidJavaProxy arg0 = (UnityEngine.AndroidJavaProxy)ToLua.CheckObject<UnityEngine.AndroidJavaProxy>(L, 1);
			System.IntPtr o = UnityEngine.AndroidJNIHelper.CreateJavaProxy(arg0);
			LuaDLL.lua_pushlightuserdata(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ConvertToJNIArray(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Any .NET array wrapped for Lua is accepted, because the check is against
			// System.Array rather than a specific element type.
			System.Array arg0 = (System.Array)ToLua.CheckObject<System.Array>(L, 1);
			System.IntPtr o = UnityEngine.AndroidJNIHelper.ConvertToJNIArray(arg0);
			LuaDLL.lua_pushlightuserdata(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateJNIArgArray(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.Object[] arg0 = ToLua.CheckObjectArray(L, 1);
			// The jvalue array is pushed as a full object rather than a light pointer, so Lua can
			// hold it and later pass it to DeleteJNIArgArray.
			UnityEngine.jvalue[] o = UnityEngine.AndroidJNIHelper.CreateJNIArgArray(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DeleteJNIArgArray(IntPtr L)
	{
		try
		{
			// Both the original object array and the jvalue array built from it by
			// CreateJNIArgArray are required, in that order.
			ToLua.CheckArgsCount(L, 2);
			System.Object[] arg0 = ToLua.CheckObjectArray(L, 1);
			UnityEngine.jvalue[] arg1 = ToLua.CheckStructArray<UnityEngine.jvalue>(L, 2);
			UnityEngine.AndroidJNIHelper.DeleteJNIArgArray(arg0, arg1);
			// No values are pushed, so Lua receives nothing back.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSignature(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// signature: System.String AndroidJNIHelper.GetSignature(System.Object[] args)
			if (count == 1 && TypeChecker.CheckTypes<object[]>(L, 1))
			{
				System.Object[] arg0 = ToLua.ToObjectArray(L, 1);
				System.String o = UnityEngine.AndroidJNIHelper.GetSignature(arg0);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			// signature: System.String AndroidJNIHelper.GetSignature(System.Object obj)
			else if (count == 1 && TypeChecker.CheckTypes<object>(L, 1))
			{
				// ToVarObject converts whatever Lua value is at position 1 to a .NET object for
				// the single-object overload.
				System.Object arg0 = ToLua.ToVarObject(L, 1);
				System.String o = UnityEngine.AndroidJNIHelper.GetSignature(arg0);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.AndroidJNIHelper.GetSignature");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_debug(IntPtr L)
	{
		try
		{
			// The static flag is read on each access, so Lua always sees its current value.
			LuaDLL.lua_pushboolean(L, UnityEngine.AndroidJNIHelper.debug);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_debug(IntPtr L)
	{
		try
		{
			// The new value is read from stack position 2 and position 1 is left unread;
			// luaL_checkboolean rejects non-boolean assignments.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.AndroidJNIHelper.debug = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
