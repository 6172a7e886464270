/*
 * Registers AndroidJNIiiiiclass with Lua as a MonoBehaviour subclass, with static callbacks for
 * the three GetPackageSign variants, equality and tostring. Each callback reads and validates its
 * Lua stack arguments, calls the C# method, and pushes one result. Any exception becomes a Lua
 * error.
 */
#pragma warning disable 414

using System;
using UnityEngine;
using LuaInterface;


public class AndroidJNIiiiiclassWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPackageSign(IntPtr L)
	{
		try
		{
			// One Lua name covers two C# overloads, chosen by argument count. With 0 arguments it
			// pushes the combined name, signature and MD5 string. With 3 arguments it pushes the
			// returned JNI reference as light userdata. Any other count raises an error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				string o = AndroidJNIiiiiclass.GetPackageSign();
				LuaDLL.lua_pushstring(L, o);
				return 1; 
			}			
			else if (count == 3)
			{
				System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
				System.IntPtr arg1 = ToLua.CheckIntPtr(L, 2);
				UnityEngine.jvalue[] arg2 = ToLua.CheckStructArray<UnityEngine.jvalue>(L, 3);
				System.IntPtr o = AndroidJNIiiiiclass.GetPackageSign(arg0, arg1, arg2);
				LuaDLL.lua_pushlightuserdata(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: AndroidJNIiiiiclass.GetPackageSign");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPackageSign2(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.String arg0 = ToLua.CheckString(L, 1);
			// The Lua number is truncated by the int cast, so 64.9 is passed as 64.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.jvalue[] o = AndroidJNIiiiiclass.GetPackageSign2(arg0,arg1);
			// The jvalue array goes back to Lua through ToLua.Push, so what Lua receives depends
			// on how ToLua wraps struct arrays.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPackageSign3(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			System.IntPtr arg0 = ToLua.CheckIntPtr(L, 1);
			System.IntPtr arg1 = ToLua.CheckIntPtr(L, 2);
			System.String arg2 = ToLua.CheckString(L, 3);
			System.IntPtr o = AndroidJNIiiiiclass.GetPackageSign3(arg0,arg1,arg2);
			LuaDLL.lua_pushlightuserdata(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The operands are cast to UnityEngine.Object so that Unity's overloaded == is used
			// rather than reference equality.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}


	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AndroidJNIiiiiclass), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("GetPackageSign", GetPackageSign);
		L.RegFunction("GetPackageSign2", GetPackageSign2);
		L.RegFunction("GetPackageSign3", GetPackageSign3);
		 L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}
}
