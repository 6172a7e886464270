/*
 * Binds FightLog to Lua as a class deriving from object. New constructs an instance, __tostring
 * uses tolua's default conversion, and IsMy, KilledHeroID and AttackHeroID become read-write
 * properties backed by paired get_ and set_ callbacks. Every property callback reads the instance
 * from Lua stack slot 1, and setters read the new value from slot 2. Any C# exception, including a
 * failed cast or a null instance, is turned into a Lua error by toluaL_exception instead of
 * escaping into native code.
 */
using System;
using LuaInterface;

public class FightLogWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FightLog), typeof(object));
		L.RegFunction("New", _CreateFightLog);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("IsMy", get_IsMy, set_IsMy);
		L.RegVar("KilledHeroID", get_KilledHeroID, set_KilledHeroID);
		L.RegVar("AttackHeroID", get_AttackHeroID, set_AttackHeroID);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightLog(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts no arguments; any other argument count raises a Lua error naming
			// FightLog.New.
			if (count == 0)
			{
				FightLog obj = new FightLog();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightLog.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsMy(IntPtr L)
	{
		// o is declared outside the try so the catch can pass the fetched object, possibly null,
		// to toluaL_exception along with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightLog obj = (FightLog)o;
			bool ret = obj.IsMy;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsMy on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KilledHeroID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightLog obj = (FightLog)o;
			int ret = obj.KilledHeroID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index KilledHeroID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackHeroID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightLog obj = (FightLog)o;
			int ret = obj.AttackHeroID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AttackHeroID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsMy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightLog obj = (FightLog)o;
			// luaL_checkboolean raises a Lua error when argument 2 is not a boolean, before the
			// field is touched.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsMy = arg0;
			// Setters push nothing onto the Lua stack, so they report 0 results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsMy on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_KilledHeroID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightLog obj = (FightLog)o;
			// The Lua number is truncated to int, so assigning 7.9 from Lua stores 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.KilledHeroID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index KilledHeroID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttackHeroID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightLog obj = (FightLog)o;
			// Same truncation as KilledHeroID: luaL_checknumber rejects non-numbers, and fractions
			// are cut toward zero.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.AttackHeroID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index AttackHeroID on a nil value");
		}
	}
}
