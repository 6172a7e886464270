/*
 * Exposes SData_Hero to Lua with a Get lookup and a zero-argument New constructor. Get reads one
 * numeric id, truncates it to Int32 and pushes whatever IHeroInfo SData_Hero.Get returns; C#
 * exceptions become Lua errors.
 */
using System;
using LuaInterface;

public class SData_HeroWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SData_Hero), typeof(System.Object));
		L.RegFunction("Get", SData_HeroWrap.Get);
		L.RegFunction("New", _CreateSData_Hero);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSData_Hero(IntPtr L)
	{
		try
		{
			// Only an empty argument list is accepted; any argument makes New raise a Lua error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SData_Hero obj = new SData_Hero();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SData_Hero.New");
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
			ToLua.CheckArgsCount(L, 1);
			Int32 arg0 = (Int32)LuaDLL.luaL_checknumber(L, 1);
            IHeroInfo o = SData_Hero.Get(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
