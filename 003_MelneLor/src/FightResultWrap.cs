/*
 * Exposes FightResult to Lua through ToLua. Register opens a class table, binds the two query
 * methods, a zero-argument constructor, __tostring and a getter/setter pair for each public field,
 * then closes the table. Each callback reads its arguments from the Lua stack, with the
 * FightResult itself at index 1, and pushes any result. It returns how many values it left for
 * Lua. Any C# exception is caught and turned into a Lua error by LuaDLL.toluaL_exception, so none
 * crosses back into native code.
 */
using LuaInterface;
using System;
using System.Collections.Generic;

public class FightResultWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass must come before every RegFunction/RegVar and EndClass after them; the
		// registrations in between attach to this class table.
		L.BeginClass(typeof(FightResult), typeof(System.Object), null);
		L.RegFunction("GetSurplusArmy", GetSurplusArmy);
		L.RegFunction("GetSurplusArmyInFormation", GetSurplusArmyInFormation);
		// The C# constructor is reached from Lua as FightResult.New().
		L.RegFunction("New", _CreateFightResult);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each field gets both a getter and a setter, so Lua code can read and assign it like a
		// table field.
		L.RegVar("IsWin", get_IsWin, set_IsWin);
		L.RegVar("FightTime", get_FightTime, set_FightTime);
		L.RegVar("IsAllStageComplate", get_IsAllStageComplate, set_IsAllStageComplate);
		L.RegVar("LeftHeros", get_LeftHeros, set_LeftHeros);
		L.RegVar("RightHeros", get_RightHeros, set_RightHeros);
		L.RegVar("FightLogs", get_FightLogs, set_FightLogs);
		L.RegVar("IsKuafu", get_IsKuafu, set_IsKuafu);
		L.RegVar("LeftHpBfb", get_LeftHpBfb, set_LeftHpBfb);
		L.RegVar("RightHpBfb", get_RightHpBfb, set_RightHpBfb);
		L.RegVar("LeftKillSBNum", get_LeftKillSBNum, set_LeftKillSBNum);
		L.RegVar("RightKillSBNum", get_RightKillSBNum, set_RightKillSBNum);
		L.RegVar("CurrNpcEvent", get_CurrNpcEvent, set_CurrNpcEvent);
		L.RegVar("MaxNpcEvent", get_MaxNpcEvent, set_MaxNpcEvent);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback so it can be invoked from the Lua
	/// runtime on ahead-of-time compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFightResult(IntPtr L)
	{
		try
		{
			// lua_gettop is the number of arguments passed from Lua.
			int count = LuaDLL.lua_gettop(L);

			// Only the argument-free form is accepted; FightResult.New(x) raises "invalid
			// arguments".
			if (count == 0)
			{
				FightResult obj = new FightResult();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightResult.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSurplusArmy(IntPtr L)
	{
		try
		{
			// Two stack slots are required: the object (index 1, as with obj:GetSurplusArmy(side))
			// and the side number.
			ToLua.CheckArgsCount(L, 2);
			FightResult obj = (FightResult)ToLua.CheckObject<FightResult>(L, 1);
			// luaL_checknumber returns a double, and the int cast truncates toward zero. For
			// example, 0.9 becomes 0 and selects the left side, while 1.5 becomes 1 and selects
			// the right.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetSurplusArmy(arg0);
			// The summed soldier count goes back to Lua as the single return value.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSurplusArmyInFormation(IntPtr L)
	{
		try
		{
			// Three slots are required: the object, the side and the formation index.
			ToLua.CheckArgsCount(L, 3);
			FightResult obj = (FightResult)ToLua.CheckObject<FightResult>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The index is passed through unchanged, so a Lua caller must supply the zero-based C#
			// list index. An out-of-range index throws inside GetSurplusArmyInFormation and is
			// reported by the catch below.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int o = obj.GetSurplusArmyInFormation(arg0, arg1);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWin(IntPtr L)
	{
		// o is declared outside the try so that the catch can hand it, possibly still null, to
		// toluaL_exception together with the nil-index message.
		object o = null;

		try
		{
			// Index 1 is the receiver. If it is nil, reading the field throws; if it is some other
			// type, the cast on the next line throws. Either way the catch reports the error.
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int ret = obj.IsWin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsWin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			float ret = obj.FightTime;
			// The float field is widened to a Lua number; the setter narrows it back with a float
			// cast.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAllStageComplate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			bool ret = obj.IsAllStageComplate;
			// Booleans are pushed as Lua booleans, not as 0/1.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsAllStageComplate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftHeros(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			System.Collections.Generic.List<HeroFightResult> ret = obj.LeftHeros;
			// The list is pushed with ToLua.PushSealed, and Lua then works with it as a List
			// userdata.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHeros on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightHeros(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			System.Collections.Generic.List<HeroFightResult> ret = obj.RightHeros;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightHeros on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightLogs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			System.Collections.Generic.List<FightLog> ret = obj.FightLogs;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightLogs on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsKuafu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			bool ret = obj.IsKuafu;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsKuafu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftHpBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			float ret = obj.LeftHpBfb;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHpBfb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightHpBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			float ret = obj.RightHpBfb;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightHpBfb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeftKillSBNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int ret = obj.LeftKillSBNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftKillSBNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RightKillSBNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int ret = obj.RightKillSBNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightKillSBNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrNpcEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int ret = obj.CurrNpcEvent;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurrNpcEvent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxNpcEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int ret = obj.MaxNpcEvent;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxNpcEvent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsWin(IntPtr L)
	{
		object o = null;

		try
		{
			// Setters take the receiver at index 1 and the new value at index 2, and return 0
			// because they push nothing.
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// The number is truncated to int, so assigning 1.8 stores 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.IsWin = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsWin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FightTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// The Lua double is narrowed to float, which can lose precision for large or finely
			// fractional values.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.FightTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsAllStageComplate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// A non-boolean value at index 2 is rejected here, before the field changes.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsAllStageComplate = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsAllStageComplate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftHeros(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// The argument must be a List<HeroFightResult> userdata. After the assignment,
			// GetSurplusArmy and GetSurplusArmyInFormation read the newly assigned list.
			System.Collections.Generic.List<HeroFightResult> arg0 = (System.Collections.Generic.List<HeroFightResult>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<HeroFightResult>));
			obj.LeftHeros = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHeros on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightHeros(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			System.Collections.Generic.List<HeroFightResult> arg0 = (System.Collections.Generic.List<HeroFightResult>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<HeroFightResult>));
			obj.RightHeros = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightHeros on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FightLogs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// Like the hero lists, FightLogs can be replaced only with a List<FightLog> object,
			// not with a plain Lua table.
			System.Collections.Generic.List<FightLog> arg0 = (System.Collections.Generic.List<FightLog>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<FightLog>));
			obj.FightLogs = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightLogs on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsKuafu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// The same boolean check applies as for IsAllStageComplate.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsKuafu = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsKuafu on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftHpBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftHpBfb = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftHpBfb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightHpBfb(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.RightHpBfb = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightHpBfb on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeftKillSBNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			// The same int truncation applies as for IsWin.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftKillSBNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LeftKillSBNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RightKillSBNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RightKillSBNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RightKillSBNum on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrNpcEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CurrNpcEvent = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurrNpcEvent on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxNpcEvent(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FightResult obj = (FightResult)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MaxNpcEvent = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MaxNpcEvent on a nil value");
		}
	}
}
