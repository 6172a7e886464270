/*
 * Binds LuaLessonFinishInfo for Lua. New with no arguments makes a separate instance, Single
 * returns the shared one, and IsFinish and IsLoop are read-write boolean properties. Getters take
 * the instance from slot 1 and push the field. Setters take the instance from slot 1 and a boolean
 * from slot 2. Lua scripts that read Single and C# code that reads LuaLessonFinishInfo.Single see
 * the same flags.
 */
using System;
using SevenZip;
using LuaInterface;

public class LuaLessonFinishInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaLessonFinishInfo), typeof(System.Object));
		L.RegFunction("New", _CreateLuaLessonFinishInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsFinish", get_IsFinish, set_IsFinish);
		L.RegVar("IsLoop", get_IsLoop, set_IsLoop);
		L.RegVar("Single", get_Single, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaLessonFinishInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any argument makes New fail, so LuaLessonFinishInfo.New(x) raises an error instead
			// of ignoring x.
			if (count == 0)
			{
				LuaLessonFinishInfo obj = new LuaLessonFinishInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaLessonFinishInfo.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsFinish(IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is cast without a prior check, so nil or another type ends in the
			// catch, which reports it as indexing IsFinish on nil.
			o = ToLua.ToObject(L, 1);
			LuaLessonFinishInfo obj = (LuaLessonFinishInfo)o;
			bool ret = obj.IsFinish;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFinish on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLoop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaLessonFinishInfo obj = (LuaLessonFinishInfo)o;
			bool ret = obj.IsLoop;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLoop on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			// Single is created on first access, so reading it from Lua first also creates it.
			ToLua.PushObject(L, LuaLessonFinishInfo.Single);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsFinish(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaLessonFinishInfo obj = (LuaLessonFinishInfo)o;
			// The boolean in slot 2 is checked before the field is touched, so a non-boolean value
			// never reaches IsFinish.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsFinish = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsFinish on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsLoop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaLessonFinishInfo obj = (LuaLessonFinishInfo)o;
			// As in set_IsFinish, the value is checked before IsLoop is assigned.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsLoop = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLoop on a nil value");
		}
	}
}
