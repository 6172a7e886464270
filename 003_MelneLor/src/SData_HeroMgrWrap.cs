/*
 * Exposes SData_HeroMgr to Lua through ToLua. Register opens a class entry, binds each Lua-visible
 * name to a static callback in this class, and then closes the entry. Each callback reads its
 * arguments from the Lua stack at fixed positions starting at 1. It then calls the matching static
 * SData_HeroMgr member, pushes any result and returns how many values it pushed. A C# exception
 * thrown inside a callback is caught and raised in Lua as a Lua error instead of escaping into
 * native code.
 */
using System;
using LuaInterface;

public class SData_HeroMgrWrap
{
    public static void Register(LuaState L)
	{
		// The RegFunction calls bind to the class opened here, so they belong between BeginClass
		// and EndClass.
		L.BeginClass(typeof(SData_HeroMgr), typeof(System.Object));
		L.RegFunction("GetHero", SData_HeroMgrWrap.GetHero);
		L.RegFunction("GetMonster", SData_HeroMgrWrap.GetMonster);
		L.RegFunction("CalculationEquips", SData_HeroMgrWrap.CalculationEquips);
        L.RegFunction("CalculateHeroBeidongSkillAttr", SData_HeroMgrWrap.CalculateHeroBeidongSkillAttr);
        L.RegFunction("CalculateSoldiersBeidongSkillAttr", SData_HeroMgrWrap.CalculateSoldiersBeidongSkillAttr);
        L.RegFunction("Foreach", SData_HeroMgrWrap.Foreach);
		L.RegFunction("New", _CreateSData_HeroMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSData_HeroMgr(IntPtr L)
	{
		try
		{
			// The Lua stack depth equals the argument count, so SData_HeroMgr.New() gives 0 and
			// builds an object, while New(1) takes the error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SData_HeroMgr obj = new SData_HeroMgr();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_HeroMgr.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHero(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Lua numbers arrive as doubles and the cast truncates toward zero, so 1001.9 becomes
			// id 1001.
			Int32 arg0 = (Int32)LuaDLL.luaL_checknumber(L, 1);
			HeroDataInfo o = SData_HeroMgr.GetHero(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMonster(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Int32 arg0 = (Int32)LuaDLL.luaL_checknumber(L, 1);
			MonsterDataInfo o = SData_HeroMgr.GetMonster(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CalculationEquips(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument 1 must convert to an Equip array and argument 2 must be a Lua table. The
			// table is passed through to the C# side, and the LuaTable that comes back is pushed
			// as the single result.
			Equip[] o = ToLua.CheckObjectArray<Equip>(L, 1);
			LuaTable arg0 = ToLua.CheckLuaTable(L, 2);
			LuaTable ret = SData_HeroMgr.CalculationEquips(o, arg0);
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CalculateHeroBeidongSkillAttr(IntPtr L)
    {
        try
        {
            // Takes exactly three arguments: a HeroDataInfo, a Lua array of numbers read as short
            // values, and a Lua table.
            ToLua.CheckArgsCount(L, 3);
            HeroDataInfo arg0 = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
            short[] arg1 = ToLua.CheckNumberArray<short>(L, 2);
            LuaTable arg2 = ToLua.CheckLuaTable(L, 3);
            LuaTable o = SData_HeroMgr.CalculateHeroBeidongSkillAttr(arg0, arg1, arg2);
            ToLua.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CalculateSoldiersBeidongSkillAttr(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            HeroDataInfo arg0 = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
            short[] arg1 = ToLua.CheckNumberArray<short>(L, 2);
            LuaTable arg2 = ToLua.CheckLuaTable(L, 3);
            LuaTable o = SData_HeroMgr.CalculateSoldiersBeidongSkillAttr(arg0, arg1, arg2);
            ToLua.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Foreach(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            LuaFunction arg0 = ToLua.CheckLuaFunction(L,1);
            SData_HeroMgr.Foreach(arg0);
            // Returns 0 because nothing is pushed; the Lua function is only handed on to
            // SData_HeroMgr.Foreach.
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
