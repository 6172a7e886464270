/*
 * Makes HeroFightResult usable from Lua through the ToLua binding. Register declares the class on
 * a LuaState, along with a zero-argument New constructor, tostring, and one getter and setter per
 * public field. Each callback is a static function that reads its target object from Lua stack
 * slot 1. Getters push one value and return 1, while setters read the new value from slot 2 and
 * return 0. Nothing is stored in this class, so each call works only on the instance Lua passes
 * in. Exceptions inside a callback are caught and handed to toluaL_exception, which raises them as
 * Lua errors.
 */
using System;

using LuaInterface;

public class HeroFightResultWrap
{
	/// <summary>
	/// The calls must stay bracketed: BeginClass opens the class, the RegFunction and RegVar calls
	/// add to it, and EndClass closes it. Any new field has to be registered between BeginClass and
	/// EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The base type given is object, matching HeroFightResult's lack of a declared base class.
		L.BeginClass(typeof(HeroFightResult), typeof(object), null);
		// Lua calls HeroFightResult.New() to get a fresh instance with every field at its default:
		// zero for numbers and false for the two bools.
		L.RegFunction("New", _CreateHeroFightResult);
		// HeroFightResult does not override ToString, so tostring on an instance falls back to
		// object.ToString and yields the type name.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// The string is the key Lua scripts index, e.g. r.fid, and changing it changes what Lua
		// must write. The getter and setter in each pair must refer to the same field, or a read
		// would not return what a write stored.
		L.RegVar("fid", get_fid, set_fid);
		L.RegVar("staticDataID", get_staticDataID, set_staticDataID);
		L.RegVar("HitCount", get_HitCount, set_HitCount);
		L.RegVar("TotalHerohits", get_TotalHerohits, set_TotalHerohits);
		L.RegVar("NursedCount", get_NursedCount, set_NursedCount);
		L.RegVar("KillSoldiersCount", get_KillSoldiersCount, set_KillSoldiersCount);
		L.RegVar("heroLevel", get_heroLevel, set_heroLevel);
		L.RegVar("heroXJ", get_heroXJ, set_heroXJ);
		L.RegVar("heroJJ", get_heroJJ, set_heroJJ);
		L.RegVar("AliveSoldiers", get_AliveSoldiers, set_AliveSoldiers);
		L.RegVar("currHP", get_currHP, set_currHP);
		L.RegVar("MaxHP", get_MaxHP, set_MaxHP);
		L.RegVar("currPower", get_currPower, set_currPower);
		L.RegVar("MaxPower", get_MaxPower, set_MaxPower);
		L.RegVar("ShoudongIsCD", get_ShoudongIsCD, set_ShoudongIsCD);
		L.RegVar("ShoudongIsPower", get_ShoudongIsPower, set_ShoudongIsPower);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback so ahead-of-time compiled builds
	/// can call it from native Lua code. Every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateHeroFightResult(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts the values on the stack, which here are the arguments passed to
			// New; only the zero-argument form builds an object.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				HeroFightResult o = new HeroFightResult();
				// Pushes the new object as userdata; returning 1 tells Lua that one result was
				// left on the stack.
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any argument, e.g. HeroFightResult.New(5), raises a Lua error with this message
				// instead of building an object.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HeroFightResult.New");
			}
		}
		catch (Exception ex)
		{
			// A failure while constructing or pushing is raised as a Lua error instead of being
			// returned as a value.
			result = LuaDLL.toluaL_exception(L, ex);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fid(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass along whatever was read. It is
		// paired with a message for the case where slot 1 held no object.
		object obj = null;
		int result;
		try
		{
			// Slot 1 is the instance being read (r in r.fid). If it holds another type, the cast
			// throws; if it holds nil, the field access throws. Both cases end in the catch.
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			short i = heroFightResult.fid;
			// fid is a short, pushed through lua_pushnumber as a double. Every short converts
			// exactly, so -32768 arrives as -32768.
			LuaDLL.lua_pushnumber(L, (double)i);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names the field, so the Lua error shows which read failed when the
			// object is nil.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fid on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Has the same shape as get_fid; only the field and the push call differ. The other int
	/// getters follow this pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_staticDataID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int staticDataID = heroFightResult.staticDataID;
			// lua_pushinteger hands the int to Lua without a cast, e.g. 250 stays 250.
			LuaDLL.lua_pushinteger(L, staticDataID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index staticDataID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HitCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int hitCount = heroFightResult.HitCount;
			LuaDLL.lua_pushinteger(L, hitCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HitCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TotalHerohits(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int totalHerohits = heroFightResult.TotalHerohits;
			LuaDLL.lua_pushinteger(L, totalHerohits);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TotalHerohits on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Returns only the stored count; nothing in this class computes it from other fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NursedCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int nursedCount = heroFightResult.NursedCount;
			LuaDLL.lua_pushinteger(L, nursedCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index NursedCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_KillSoldiersCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int killSoldiersCount = heroFightResult.KillSoldiersCount;
			LuaDLL.lua_pushinteger(L, killSoldiersCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index KillSoldiersCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int heroLevel = heroFightResult.heroLevel;
			LuaDLL.lua_pushinteger(L, heroLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index heroLevel on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroXJ(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int heroXJ = heroFightResult.heroXJ;
			LuaDLL.lua_pushinteger(L, heroXJ);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index heroXJ on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroJJ(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int heroJJ = heroFightResult.heroJJ;
			LuaDLL.lua_pushinteger(L, heroJJ);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index heroJJ on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AliveSoldiers(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int aliveSoldiers = heroFightResult.AliveSoldiers;
			LuaDLL.lua_pushinteger(L, aliveSoldiers);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AliveSoldiers on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int currHP = heroFightResult.currHP;
			// Reports whatever was last stored. No relation to MaxHP is enforced, so the value can
			// exceed MaxHP or be negative.
			LuaDLL.lua_pushinteger(L, currHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index currHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int maxHP = heroFightResult.MaxHP;
			LuaDLL.lua_pushinteger(L, maxHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			float currPower = heroFightResult.currPower;
			// The float is widened to double exactly, so Lua sees its binary value: 0.1f arrives
			// as 0.100000001490116....
			LuaDLL.lua_pushnumber(L, (double)currPower);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index currPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaxPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			float maxPower = heroFightResult.MaxPower;
			// As with currPower, nothing here compares or caps this value against currPower.
			LuaDLL.lua_pushnumber(L, (double)maxPower);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShoudongIsCD(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			bool shoudongIsCD = heroFightResult.ShoudongIsCD;
			// lua_pushboolean gives Lua a real boolean, so scripts see true or false, not 1 or 0.
			LuaDLL.lua_pushboolean(L, shoudongIsCD);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoudongIsCD on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShoudongIsPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			bool shoudongIsPower = heroFightResult.ShoudongIsPower;
			// Reads the second bool independently; no rule ties it to ShoudongIsCD.
			LuaDLL.lua_pushboolean(L, shoudongIsPower);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoudongIsPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The cast to short
			// drops any fraction toward zero, e.g. -2.7 stores -2, and only -32768 to 32767 fits
			// the field.
			short fid = (short)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.fid = fid;
			// Returning 0 tells Lua that the assignment left no results on the stack.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_staticDataID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// The double is truncated to int, e.g. 12.9 stores 12. Because the check runs before
			// the assignment, a missing or non-number value raises an error and leaves the field
			// unchanged.
			int staticDataID = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.staticDataID = staticDataID;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index staticDataID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Each setter writes one field only, so writing HitCount does not update TotalHerohits or any
	/// other count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HitCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int hitCount = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.HitCount = hitCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HitCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TotalHerohits(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int totalHerohits = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.TotalHerohits = totalHerohits;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TotalHerohits on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NursedCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int nursedCount = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.NursedCount = nursedCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index NursedCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_KillSoldiersCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int killSoldiersCount = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.KillSoldiersCount = killSoldiersCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index KillSoldiersCount on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// No range is checked, so 0 or negative levels are stored exactly as given.
			int heroLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.heroLevel = heroLevel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index heroLevel on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroXJ(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int heroXJ = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.heroXJ = heroXJ;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index heroXJ on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroJJ(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			int heroJJ = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.heroJJ = heroJJ;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index heroJJ on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_AliveSoldiers(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// Stored as given; nothing ties it to KillSoldiersCount or any other field.
			int aliveSoldiers = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.AliveSoldiers = aliveSoldiers;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AliveSoldiers on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// Nothing clamps this to MaxHP, so currHP can be written above MaxHP or below zero.
			int currHP = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.currHP = currHP;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index currHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// Changing MaxHP leaves currHP as it was, even when currHP now exceeds the new
			// maximum.
			int maxHP = (int)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.MaxHP = maxHP;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// Narrowing double to float rounds to the nearest float, so precise values change,
			// e.g. 16777217 stores 16777216.
			float currPower = (float)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.currPower = currPower;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index currPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MaxPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// Goes through the same float rounding as currPower and is not compared with it.
			float maxPower = (float)LuaDLL.luaL_checknumber(L, 2);
			heroFightResult.MaxPower = maxPower;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MaxPower on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShoudongIsCD(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// luaL_checkboolean reads slot 2 and raises a Lua error for a value it rejects. The
			// field is left unchanged in that case.
			bool shoudongIsCD = LuaDLL.luaL_checkboolean(L, 2);
			heroFightResult.ShoudongIsCD = shoudongIsCD;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoudongIsCD on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShoudongIsPower(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroFightResult heroFightResult = (HeroFightResult)obj;
			// Written independently of ShoudongIsCD; setting one leaves the other as it was.
			bool shoudongIsPower = LuaDLL.luaL_checkboolean(L, 2);
			heroFightResult.ShoudongIsPower = shoudongIsPower;
			result = 0;
		}
		catch (Exception e)
		{
			// As in the getters, the field name in the message identifies which assignment failed.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoudongIsPower on a nil value");
		}
		return result;
	}
}
