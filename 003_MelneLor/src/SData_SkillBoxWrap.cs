/*
 * Exposes SData_SkillBox to Lua, with Singleton<SData_SkillBox> as its base, and binds Get,
 * BuildLinks, getMd5Str, New and __tostring to static callbacks. Each callback reads its arguments
 * from the Lua stack, calls the matching instance method, pushes any result and returns how many
 * values it pushed. Any exception thrown inside a callback is caught and handed to
 * toluaL_exception, which turns it into a Lua error.
 */
using System;
using LuaInterface;
using MonoEX;

public class SData_SkillBoxWrap
{
	public SData_SkillBoxWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// The RegFunction calls below attach to this class only while they sit between BeginClass
		// and EndClass.
		L.BeginClass(typeof(SData_SkillBox), typeof(Singleton<SData_SkillBox>), null);
		L.RegFunction("Get", new LuaCSFunction(SData_SkillBoxWrap.Get));
		L.RegFunction("BuildLinks", new LuaCSFunction(SData_SkillBoxWrap.BuildLinks));
		L.RegFunction("getMd5Str", new LuaCSFunction(SData_SkillBoxWrap.getMd5Str));
		L.RegFunction("New", new LuaCSFunction(SData_SkillBoxWrap._CreateSData_SkillBox));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSData_SkillBox(IntPtr L)
	{
		int result;
		try
		{
			// Only a call with no arguments builds an instance, while New(1) raises a Lua error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				SData_SkillBox o = new SData_SkillBox();
				ToLua.PushObject(L, o);
				// The return value tells Lua how many results were pushed.
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_SkillBox.New");
			}
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Get(IntPtr L)
	{
		int result;
		try
		{
			// Needs exactly two slots, the instance from a colon call and the id. Any other count
			// throws and ends in the catch.
			ToLua.CheckArgsCount(L, 2);
			SData_SkillBox sData_SkillBox = (SData_SkillBox)ToLua.CheckObject<SData_SkillBox>(L, 1);
			// The cast truncates the Lua number, so 3.7 becomes id 3.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			SkillBoxInfo skillBoxInfo = sData_SkillBox.Get(id);
			ToLua.PushObject(L, skillBoxInfo);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BuildLinks(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_SkillBox sData_SkillBox = (SData_SkillBox)ToLua.CheckObject<SData_SkillBox>(L, 1);
			sData_SkillBox.BuildLinks();
			// Zero results, since BuildLinks returns nothing to Lua.
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getMd5Str(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SData_SkillBox sData_SkillBox = (SData_SkillBox)ToLua.CheckObject<SData_SkillBox>(L, 1);
			System.Text.StringBuilder stringBuilder = sData_SkillBox.getMd5Str();
			// Pushes the StringBuilder object itself, not converted to a Lua string here.
			ToLua.PushSealed<System.Text.StringBuilder>(L, stringBuilder);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}
}
