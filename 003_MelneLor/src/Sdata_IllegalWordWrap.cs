/*
 * Exposes Sdata_IllegalWord to Lua with Singleton<Sdata_IllegalWord> as its base type. Get,
 * GetRowCount and getMd5Str are instance methods that take the object as argument 1. CheckWord and
 * CheckWordCan wrap static methods and take only the text, so they are called with a dot, as in
 * Sdata_IllegalWord.CheckWordCan(name). Every wrapper catches C# exceptions and raises them as Lua
 * errors.
 */
using System;
using LuaInterface;

public class Sdata_IllegalWordWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Sdata_IllegalWord), typeof(MonoEX.Singleton<Sdata_IllegalWord>));
		L.RegFunction("Get", Sdata_IllegalWordWrap.Get);
		L.RegFunction("GetRowCount", Sdata_IllegalWordWrap.GetRowCount);
		L.RegFunction("CheckWord", Sdata_IllegalWordWrap.CheckWord);
		L.RegFunction("CheckWordCan", Sdata_IllegalWordWrap.CheckWordCan);
		L.RegFunction("getMd5Str", Sdata_IllegalWordWrap.getMd5Str);
		L.RegFunction("New", _CreateSdata_IllegalWord);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// LuaSingle has no setter, so Lua can read it but cannot assign it.
		L.RegVar("LuaSingle", get_LuaSingle, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSdata_IllegalWord(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// Runs the constructor, which reads the table again into the shared static
				// dictionary.
				Sdata_IllegalWord obj = new Sdata_IllegalWord();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Sdata_IllegalWord.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Sdata_IllegalWord obj = (Sdata_IllegalWord)ToLua.CheckObject<Sdata_IllegalWord>(L, 1);
			// The id is argument 2 because argument 1 is the instance; a fractional number is
			// truncated toward zero.
			Int32 arg0 = (Int32)LuaDLL.luaL_checknumber(L, 2);
			System.String o = obj.Get(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRowCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Sdata_IllegalWord obj = (Sdata_IllegalWord)ToLua.CheckObject<Sdata_IllegalWord>(L, 1);
			Int32 o = obj.GetRowCount();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckWord(IntPtr L)
	{
		try
		{
			// Exactly one argument is allowed; a colon call would add the class as an extra first
			// argument and fail this check.
			ToLua.CheckArgsCount(L, 1);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.String o = Sdata_IllegalWord.CheckWord(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckWordCan(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			System.String arg0 = ToLua.CheckString(L, 1);
			Boolean o = Sdata_IllegalWord.CheckWordCan(arg0);
			// true means no banned word was found in the text.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getMd5Str(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Sdata_IllegalWord obj = (Sdata_IllegalWord)ToLua.CheckObject<Sdata_IllegalWord>(L, 1);
			System.Text.StringBuilder o = obj.getMd5Str();
			// Pushed as a StringBuilder object rather than as a Lua string.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaSingle(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, Sdata_IllegalWord.LuaSingle);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
