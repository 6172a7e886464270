/*
 * Binds the skill lookup class into a ToLua state. Register declares the class and its functions.
 * Each static callback reads its arguments from the Lua stack, calls the C# method and pushes one
 * result. Any exception is turned into a Lua error.
 */
using System;
using LuaInterface;

public class LuaSData_SkillWrap
{
	public static void Register(LuaState L)
	{
        L.BeginClass(typeof(LuaSData_Skill), typeof(System.Object), null);
        L.RegFunction("GetSkill", GetSkill);
        L.RegFunction("GetSkillEffect", GetSkillEffect);
		// New succeeds only when called with no arguments; passing any argument raises a Lua
		// error.
		L.RegFunction("New", _CreateLuaSData_Skill);
		L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaSData_Skill(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaSData_Skill obj = new LuaSData_Skill();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaSData_Skill.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The cast truncates the Lua number toward zero, so GetSkill(3.7) looks up id 3.
			int id = (int)LuaDLL.luaL_checknumber(L, 1);
			Skill o = LuaSData_Skill.GetSkill(id);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSkillEffect(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            int id = (int)LuaDLL.luaL_checknumber(L, 1);
            SkillEffect o = LuaSData_Skill.GetSkillEffect(id);
            ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
