/*
 * Exposes DynLoadDLL to Lua. Register declares the class with object as its base and binds its
 * methods, a zero-argument constructor New, and the fields dllPath, ClassList, Single,
 * DLLBase64String and DLLFileName. Method callbacks check the argument count, which includes the
 * instance in the first stack slot. They then convert arguments, call the C# member, push any
 * result and return the number of values pushed. Exceptions become Lua errors through
 * toluaL_exception. Instance getters and setters fetch the instance without a type check, so a nil
 * or wrong instance surfaces as a nil-index message naming the field.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class Assets_GameScript_Logic_DynLoadDLLWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Assets.GameScript.Logic.DynLoadDLL), typeof(object));
		L.RegFunction("Register", _Register);
		L.RegFunction("LoadDynDLL", LoadDynDLL);
		L.RegFunction("CreateNewDLL", CreateNewDLL);
		L.RegFunction("DeleteOldDLL", DeleteOldDLL);
		L.RegFunction("CheckCanLoad", CheckCanLoad);
		L.RegFunction("Init", Init);
		L.RegFunction("New", _CreateAssets_GameScript_Logic_DynLoadDLL);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("dllPath", get_dllPath, set_dllPath);
		L.RegVar("ClassList", get_ClassList, set_ClassList);
		L.RegVar("Single", get_Single, set_Single);
		L.RegVar("DLLBase64String", get_DLLBase64String, set_DLLBase64String);
		L.RegVar("DLLFileName", get_DLLFileName, set_DLLFileName);
		L.EndClass();
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateAssets_GameScript_Logic_DynLoadDLL(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs. Any argument makes luaL_throw raise an
			// error naming New.
			if (count == 0)
			{
				Assets.GameScript.Logic.DynLoadDLL obj = new Assets.GameScript.Logic.DynLoadDLL();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Assets.GameScript.Logic.DynLoadDLL.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _Register(IntPtr L)
	{
		try
		{
			// Counts only the instance, so Lua must call it with colon syntax, as in
			// obj:Register().
			ToLua.CheckArgsCount(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)ToLua.CheckObject<Assets.GameScript.Logic.DynLoadDLL>(L, 1);
			obj.Register();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int LoadDynDLL(IntPtr L)
	{
		try
		{
			// Like Register, takes only the instance. Load errors are logged by the C# method, not
			// raised to Lua.
			ToLua.CheckArgsCount(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)ToLua.CheckObject<Assets.GameScript.Logic.DynLoadDLL>(L, 1);
			obj.LoadDynDLL();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreateNewDLL(IntPtr L)
	{
		try
		{
			// Two slots: the instance, then the Base64 content string, as in obj:CreateNewDLL(s).
			ToLua.CheckArgsCount(L, 2);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)ToLua.CheckObject<Assets.GameScript.Logic.DynLoadDLL>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.CreateNewDLL(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int DeleteOldDLL(IntPtr L)
	{
		try
		{
			// Expects obj:DeleteOldDLL(name). The C# method joins the name to dllPath.
			ToLua.CheckArgsCount(L, 2);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)ToLua.CheckObject<Assets.GameScript.Logic.DynLoadDLL>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.DeleteOldDLL(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CheckCanLoad(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)ToLua.CheckObject<Assets.GameScript.Logic.DynLoadDLL>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			// Exceptions from decoding or loading in CheckCanLoad are not caught in C#, so they
			// reach the catch here and become a Lua error rather than a false result.
			bool o = obj.CheckCanLoad(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
	{
		try
		{
			// Static, so there is no instance slot: it is called as DynLoadDLL.Init() with nothing
			// on the stack.
			ToLua.CheckArgsCount(L, 0);
			Assets.GameScript.Logic.DynLoadDLL.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_dllPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			string ret = obj.dllPath;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dllPath on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ClassList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			List<string> ret = obj.ClassList;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ClassList on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Single(IntPtr L)
	{
		try
		{
			// Static field, so no instance is read from the stack. Single is pushed as it stands,
			// before or after Init.
			ToLua.PushObject(L, Assets.GameScript.Logic.DynLoadDLL.Single);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_DLLBase64String(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			string ret = obj.DLLBase64String;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DLLBase64String on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_DLLFileName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			string ret = obj.DLLFileName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DLLFileName on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_dllPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			// Replacing dllPath changes where CreateNewDLL writes and DeleteOldDLL deletes on
			// their next calls.
			string arg0 = ToLua.CheckString(L, 2);
			obj.dllPath = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index dllPath on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ClassList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			// CheckObject with the List<string> type rejects values of any other type. The new
			// list replaces the old one, so names held only in the old list no longer reach
			// Register.
			List<string> arg0 = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			obj.ClassList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ClassList on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_Single(IntPtr L)
	{
		try
		{
			// Index 1 is not read. The new value for this static field is taken from slot 2.
			Assets.GameScript.Logic.DynLoadDLL arg0 = (Assets.GameScript.Logic.DynLoadDLL)ToLua.CheckObject<Assets.GameScript.Logic.DynLoadDLL>(L, 2);
			Assets.GameScript.Logic.DynLoadDLL.Single = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_DLLBase64String(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			// The string is only stored here. It is decoded when Lua next calls LoadDynDLL.
			string arg0 = ToLua.CheckString(L, 2);
			obj.DLLBase64String = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DLLBase64String on a nil value");
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_DLLFileName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Assets.GameScript.Logic.DynLoadDLL obj = (Assets.GameScript.Logic.DynLoadDLL)o;
			// Changes the file name CreateNewDLL writes to. DeleteOldDLL takes its own name
			// argument instead.
			string arg0 = ToLua.CheckString(L, 2);
			obj.DLLFileName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DLLFileName on a nil value");
		}
    }
}
