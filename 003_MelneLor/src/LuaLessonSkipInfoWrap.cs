/*
 * Binds LuaLessonSkipInfo for Lua. It offers a New that takes no arguments, a read-only Single
 * that returns the shared instance, and an IsSkip property. The IsSkip getter takes the instance
 * from slot 1. The setter takes the instance from slot 1 and a boolean from slot 2.
 */
using System;
using SevenZip;
using LuaInterface;

public class LuaLessonSkipInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaLessonSkipInfo), typeof(System.Object));
		L.RegFunction("New", _CreateLuaLessonSkipInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsSkip", get_IsSkip, set_IsSkip);
		L.RegVar("Single", get_Single, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaLessonSkipInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments; passing any makes it raise an invalid-arguments error.
			if (count == 0)
			{
				LuaLessonSkipInfo obj = new LuaLessonSkipInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaLessonSkipInfo.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsSkip(IntPtr L)
	{
		object o = null;

		try
		{
			// The instance is cast without a prior type check, so a nil or wrong receiver ends in
			// the catch, which reports it as indexing IsSkip on nil.
			o = ToLua.ToObject(L, 1);
			LuaLessonSkipInfo obj = (LuaLessonSkipInfo)o;
			bool ret = obj.IsSkip;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsSkip on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			// Pushes the same object that C# gets from LuaLessonSkipInfo.Single, so a flag set
			// here is visible there.
			ToLua.PushObject(L, LuaLessonSkipInfo.Single);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsSkip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaLessonSkipInfo obj = (LuaLessonSkipInfo)o;
			// The boolean is checked before assignment, so a non-boolean value leaves IsSkip
			// untouched.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsSkip = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsSkip on a nil value");
		}
	}
}
