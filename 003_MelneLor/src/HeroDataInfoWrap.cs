/*
 * Exposes HeroDataInfo to Lua scripts through the ToLua binding. Register builds a Lua class table
 * whose functions and fields map to the static callbacks in this class. Each callback receives the
 * raw Lua state, takes the HeroDataInfo instance from stack slot 1 and reads any further
 * arguments. It then calls or reads the matching C# member, pushes the result and returns how many
 * values it pushed. Method wrappers check argument count and types first; field getters only fetch
 * the object and let a failed cast or null access fall into their catch block. Register must run
 * on a LuaState before scripts touch these members, and every field except jbSList is read-only
 * from Lua.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Static holder for the Lua callbacks. It keeps no state of its own, so each call works only on
/// the Lua stack it is given and on the HeroDataInfo instance found there; calls from different Lua
/// states share nothing here.
/// </summary>
public class HeroDataInfoWrap
{
	/// <summary>
	/// The attribute marks the method as a callback that native Lua code invokes. Ahead-of-time
	/// compiled platforms need it to generate a reverse-call stub, which is why every callback in
	/// this class carries it and Register does not.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationHP(IntPtr L)
	{
		// Follows the Lua C function convention: the returned number tells Lua how many values at
		// the top of the stack are results. On success that is 1, the pushed HP value.
		int result;
		try
		{
			// Three slots are expected: the instance (passed implicitly when Lua uses colon
			// syntax, as in info:CalculationHP(id, lv)), the template id and the level. Any other
			// count raises a Lua error before anything is read.
			ToLua.CheckArgsCount(L, 3);
			// Unlike the field getters further down, this checks that slot 1 really holds a
			// HeroDataInfo, so a wrong self argument fails with an argument error instead of an
			// invalid cast.
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			// luaL_checknumber raises a Lua error if slot 2 is not a number; the cast to int then
			// truncates toward zero, so 1001.9 becomes 1001 and -3.5 becomes -3.
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			// The level is narrowed to short: 12.0 becomes 12 and 12.8 becomes 12. Values outside
			// -32768..32767 give an unspecified result under C#'s unchecked double-to-short
			// conversion, so callers must stay inside that range.
			Int16 lvData = (short)LuaDLL.luaL_checknumber(L, 3);
			// All of the arithmetic lives in HeroDataInfo.CalculationHP; this wrapper only
			// converts arguments in and the integer result out.
			int num = heroDataInfo.CalculationHP(templateID, lvData);
			// The int result goes to Lua as an integer, so no fractional part is produced on the
			// Lua side.
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			// Any exception, including one thrown inside the calculation, is caught here because
			// managed exceptions must not unwind through native Lua frames. toluaL_exception turns
			// it into a Lua error, and its return value is passed back as the result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationWugong(IntPtr L)
	{
		int result;
		try
		{
			// Same contract as CalculationHP: instance, template id and level, in that slot order.
			// Only the HeroDataInfo method called differs.
			ToLua.CheckArgsCount(L, 3);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			// Truncated toward zero like every numeric argument in this file, so 7.99 arrives as
			// 7.
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			// Narrowed to short with the same truncation and the same -32768..32767 range limit as
			// the level in CalculationHP.
			Int16 lvData = (short)LuaDLL.luaL_checknumber(L, 3);
			int num = heroDataInfo.CalculationWugong(templateID, lvData);
			// Integer result, pushed the same way as the HP value.
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			// Errors follow the same path as in CalculationHP and surface in Lua as a raised
			// error.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationWufang(IntPtr L)
	{
		int result;
		try
		{
			// Three slots again; a call with only a template id fails here with a Lua error
			// instead of reaching the calculation.
			ToLua.CheckArgsCount(L, 3);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			Int16 lvData = (short)LuaDLL.luaL_checknumber(L, 3);
			// Delegates to HeroDataInfo.CalculationWufang; level and template id reach it already
			// truncated.
			int num = heroDataInfo.CalculationWufang(templateID, lvData);
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationNu(IntPtr L)
	{
		int result;
		try
		{
			// Same three-slot layout as the other level-based calculations.
			ToLua.CheckArgsCount(L, 3);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			// Level truncation and range are as described for CalculationHP.
			Int16 lvData = (short)LuaDLL.luaL_checknumber(L, 3);
			// This is the only Calculation method whose result is a float rather than an int.
			float num = heroDataInfo.CalculationNu(templateID, lvData);
			// The float is widened to double, which is exact, so a result such as 0.25 reaches Lua
			// unchanged instead of being cut to an integer as the other calculation results would
			// be.
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationFagong(IntPtr L)
	{
		int result;
		try
		{
			// Instance, template id and level; the count check runs before any argument is
			// converted.
			ToLua.CheckArgsCount(L, 3);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			Int16 lvData = (short)LuaDLL.luaL_checknumber(L, 3);
			// Delegates to HeroDataInfo.CalculationFagong and pushes its int result.
			int num = heroDataInfo.CalculationFagong(templateID, lvData);
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationHPHuifu(IntPtr L)
	{
		int result;
		try
		{
			// Only two slots: the instance and the template id, with no level. Passing a level as
			// well makes the count 3 and raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			// Truncated to int; a template id of 2001.0 arrives as 2001.
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			// The HeroDataInfo method receives just the template id, so the result can depend only
			// on the instance and that id.
			int num = heroDataInfo.CalculationHPHuifu(templateID);
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationPowerHuifu(IntPtr L)
	{
		int result;
		try
		{
			// Two slots, like CalculationHPHuifu; a third argument is rejected rather than
			// ignored.
			ToLua.CheckArgsCount(L, 2);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			// Delegates to HeroDataInfo.CalculationPowerHuifu with the truncated template id.
			int num = heroDataInfo.CalculationPowerHuifu(templateID);
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalculationFafang(IntPtr L)
	{
		int result;
		try
		{
			// Three slots: instance, template id and level.
			ToLua.CheckArgsCount(L, 3);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			Int32 templateID = (int)LuaDLL.luaL_checknumber(L, 2);
			// Level narrowed to short with the same limits as elsewhere in this file.
			Int16 lvData = (short)LuaDLL.luaL_checknumber(L, 3);
			// Delegates to HeroDataInfo.CalculationFafang and pushes its int result.
			int num = heroDataInfo.CalculationFafang(templateID, lvData);
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSKCLID(IntPtr L)
	{
		int result;
		try
		{
			// Three slots: the instance and two integer arguments.
			ToLua.CheckArgsCount(L, 3);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			// The local named num holds slot 2 and is passed as the first argument of GetSKCLID;
			// swapping the two arguments in Lua swaps them here too, since nothing checks their
			// roles.
			Int32 num = (int)LuaDLL.luaL_checknumber(L, 2);
			// Slot 3 becomes the second argument, truncated to int like slot 2.
			Int32 skillIndex = (int)LuaDLL.luaL_checknumber(L, 3);
			// The lookup itself is done by HeroDataInfo.GetSKCLID; its int result is pushed
			// unchanged.
			int sKCLID = heroDataInfo.GetSKCLID(num, skillIndex);
			LuaDLL.lua_pushinteger(L, sKCLID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSKCLMaxID(IntPtr L)
	{
		int result;
		try
		{
			// Two slots: the instance and the skill index.
			ToLua.CheckArgsCount(L, 2);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			// A skill index of 1.6 arrives as 1, because of truncation toward zero.
			int skillIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			// HeroDataInfo.GetSKCLMaxID computes the value; the wrapper adds no bounds check on
			// the index.
			int sKCLMaxID = heroDataInfo.GetSKCLMaxID(skillIndex);
			LuaDLL.lua_pushinteger(L, sKCLMaxID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillIndex(IntPtr L)
	{
		int result;
		try
		{
			// Two slots: the instance and a face id.
			ToLua.CheckArgsCount(L, 2);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			int heroFaceID = (int)LuaDLL.luaL_checknumber(L, 2);
			// The result is a short, unlike the int results of the other lookups.
			short skillIndex = heroDataInfo.GetSkillIndex(heroFaceID);
			// The short is widened to double and pushed as a Lua number; the conversion is exact,
			// so 3 arrives as 3.
			LuaDLL.lua_pushnumber(L, (double)skillIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int conStr(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is accepted; any extra argument raises a Lua error.
			ToLua.CheckArgsCount(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)ToLua.CheckObject<HeroDataInfo>(L, 1);
			// The result is a StringBuilder object rather than a finished string.
			StringBuilder o = heroDataInfo.conStr();
			// PushSealed hands the StringBuilder to Lua as a C# object, so the script receives a
			// wrapped object and not a Lua string.
			ToLua.PushSealed<StringBuilder>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__HeroFaceID(IntPtr L)
	{
		// Starts as null so the catch block can tell whether slot 1 was ever read into it.
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check and this getter does no argument count check, unlike the
			// method wrappers above; the field access itself is the only validation.
			obj = ToLua.ToObject(L, 1);
			// If slot 1 was nil, casting null succeeds and the member access below throws
			// NullReferenceException. A value of another type makes this cast throw
			// InvalidCastException instead.
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			Int32 _HeroFaceID = heroDataInfo._HeroFaceID;
			// The Int32 field is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, _HeroFaceID);
			result = 1;
		}
		catch (Exception e)
		{
			// obj is handed to the error handler together with a nil-specific message. obj is
			// still null when slot 1 was nil, which lets that case be reported with this text
			// instead of the raw exception.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _HeroFaceID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Read and pushed exactly as _HeroFaceID; the error text names _ID so a Lua stack
			// trace shows which field failed.
			Int32 _ID = heroDataInfo._ID;
			LuaDLL.lua_pushinteger(L, _ID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Type1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// The local is named _Type but holds _Type1; it is an Int32 pushed as an integer,
			// unrelated to the HeroType field _Type.
			Int32 _Type = heroDataInfo._Type1;
			LuaDLL.lua_pushinteger(L, _Type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Type1 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Type2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Same pattern for _Type2.
			Int32 _Type = heroDataInfo._Type2;
			LuaDLL.lua_pushinteger(L, _Type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Type2 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Type3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Same pattern for _Type3.
			Int32 _Type = heroDataInfo._Type3;
			LuaDLL.lua_pushinteger(L, _Type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Type3 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ShengjieID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 value, pushed as an integer.
			Int32 _ShengjieID = heroDataInfo._ShengjieID;
			LuaDLL.lua_pushinteger(L, _ShengjieID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ShengjieID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ZiyuanBaoming(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String fields are read as C# strings and pushed as Lua strings.
			string _ZiyuanBaoming = heroDataInfo._ZiyuanBaoming;
			// lua_pushstring copies the text into Lua's own string storage, so later changes to
			// the C# field do not alter a string a script already holds.
			LuaDLL.lua_pushstring(L, _ZiyuanBaoming);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ZiyuanBaoming on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Sex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Sex is an enum, not a number.
			Sex _Sex = heroDataInfo._Sex;
			// ToLua.Push picks its overload from the static type, here the enum, so Lua does not
			// receive the plain integer a lua_pushinteger call would give.
			ToLua.Push(L, _Sex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Sex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SurrenderCostID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// This field is an Int16, which is why it goes through lua_pushnumber rather than
			// lua_pushinteger.
			Int16 surrenderCostID = heroDataInfo.SurrenderCostID;
			// Widening short to double is exact, so a value of 15 reaches Lua as 15; scripts see a
			// number either way.
			LuaDLL.lua_pushnumber(L, (double)surrenderCostID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SurrenderCostID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__MingziID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16, pushed as a number like SurrenderCostID.
			Int16 _MingziID = heroDataInfo._MingziID;
			LuaDLL.lua_pushnumber(L, (double)_MingziID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _MingziID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__YouxianZhenwei(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field, copied into Lua like _ZiyuanBaoming.
			string _YouxianZhenwei = heroDataInfo._YouxianZhenwei;
			LuaDLL.lua_pushstring(L, _YouxianZhenwei);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _YouxianZhenwei on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// HeroType enum pushed through ToLua.Push; the plain-named Type getter further down
			// reads a separate member of the same enum type.
			HeroType _Type = heroDataInfo._Type;
			ToLua.Push(L, _Type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Type on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__MorenXing(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 _MorenXing = heroDataInfo._MorenXing;
			LuaDLL.lua_pushnumber(L, (double)_MorenXing);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _MorenXing on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__HeroZhenying(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// HeroZhenyingEnum goes through ToLua.Push for the same reason as the Sex enum.
			HeroZhenyingEnum _HeroZhenying = heroDataInfo._HeroZhenying;
			ToLua.Push(L, _HeroZhenying);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _HeroZhenying on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsZhaomu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// A C# bool becomes a Lua boolean, so scripts get true or false rather than 1 or 0.
			bool isZhaomu = heroDataInfo.IsZhaomu;
			LuaDLL.lua_pushboolean(L, isZhaomu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsZhaomu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsLoadingShow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Boolean, pushed like IsZhaomu.
			bool isLoadingShow = heroDataInfo.IsLoadingShow;
			LuaDLL.lua_pushboolean(L, isLoadingShow);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsLoadingShow on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWushuang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Boolean, pushed like IsZhaomu.
			bool isWushuang = heroDataInfo.IsWushuang;
			LuaDLL.lua_pushboolean(L, isWushuang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsWushuang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__TypeIcon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number; the plain-named TypeIcon getter reads a separate Int16
			// member.
			Int16 _TypeIcon = heroDataInfo._TypeIcon;
			LuaDLL.lua_pushnumber(L, (double)_TypeIcon);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _TypeIcon on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroZhaomuType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 heroZhaomuType = heroDataInfo.HeroZhaomuType;
			LuaDLL.lua_pushnumber(L, (double)heroZhaomuType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroZhaomuType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__AtkRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 _AtkRange = heroDataInfo._AtkRange;
			LuaDLL.lua_pushnumber(L, (double)_AtkRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _AtkRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 _Speed = heroDataInfo._Speed;
			LuaDLL.lua_pushnumber(L, (double)_Speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Speed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__HeroBanshen(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _HeroBanshen = heroDataInfo._HeroBanshen;
			LuaDLL.lua_pushstring(L, _HeroBanshen);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _HeroBanshen on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HtitleHeroTitle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string htitleHeroTitle = heroDataInfo.HtitleHeroTitle;
			LuaDLL.lua_pushstring(L, htitleHeroTitle);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HtitleHeroTitle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__SkillAtks(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// The Int16 array reference is passed to ToLua.Push as it is; this wrapper does no
			// per-element conversion.
			Int16[] _SkillAtks = heroDataInfo._SkillAtks;
			ToLua.Push(L, _SkillAtks);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _SkillAtks on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Skills(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 array, handed to ToLua.Push without conversion here.
			Int32[] _Skills = heroDataInfo._Skills;
			ToLua.Push(L, _Skills);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Skills on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Jibans(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 array, handed over like _Skills.
			Int32[] _Jibans = heroDataInfo._Jibans;
			ToLua.Push(L, _Jibans);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Jibans on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Army(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _Army = heroDataInfo._Army;
			LuaDLL.lua_pushinteger(L, _Army);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Army on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SuipianType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 suipianType = heroDataInfo.SuipianType;
			LuaDLL.lua_pushinteger(L, suipianType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SuipianType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TongYongSuiPian(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 tongYongSuiPian = heroDataInfo.TongYongSuiPian;
			LuaDLL.lua_pushinteger(L, tongYongSuiPian);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TongYongSuiPian on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWeizhi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Despite its Is prefix this is an Int32 and is pushed as a number. In Lua every
			// number, including 0, counts as true, so scripts must compare it to a value rather
			// than test it directly.
			Int32 isWeizhi = heroDataInfo.IsWeizhi;
			LuaDLL.lua_pushinteger(L, isWeizhi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsWeizhi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__EEID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _EEID = heroDataInfo._EEID;
			LuaDLL.lua_pushinteger(L, _EEID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _EEID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__MoxingRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 _MoxingRange = heroDataInfo._MoxingRange;
			LuaDLL.lua_pushnumber(L, (double)_MoxingRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _MoxingRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QualityList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// The dictionary maps int keys to int arrays.
			Dictionary<int, int[]> qualityList = heroDataInfo.QualityList;
			// PushSealed passes the Dictionary to Lua as a C# object, so scripts work on it
			// through its C# members rather than as a Lua table.
			ToLua.PushSealed<Dictionary<int, int[]>>(L, qualityList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index QualityList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QualityMax(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 array passed to ToLua.Push without conversion.
			Int32[] qualityMax = heroDataInfo.QualityMax;
			ToLua.Push(L, qualityMax);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index QualityMax on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__BaotiTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _BaotiTime = heroDataInfo._BaotiTime;
			LuaDLL.lua_pushinteger(L, _BaotiTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _BaotiTime on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Pinzhi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _Pinzhi = heroDataInfo._Pinzhi;
			LuaDLL.lua_pushinteger(L, _Pinzhi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Pinzhi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ZhaomuCost(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _ZhaomuCost = heroDataInfo._ZhaomuCost;
			LuaDLL.lua_pushinteger(L, _ZhaomuCost);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ZhaomuCost on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ZhaomuGet(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _ZhaomuGet = heroDataInfo._ZhaomuGet;
			LuaDLL.lua_pushinteger(L, _ZhaomuGet);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ZhaomuGet on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Tipo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// _Tipo is an Int16, while the plain-named Tipo getter reads an Int32 member; the two
			// are separate reads.
			Int16 _Tipo = heroDataInfo._Tipo;
			LuaDLL.lua_pushnumber(L, (double)_Tipo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Tipo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Wuli(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 here, whereas Wuli further down is Int32.
			Int16 _Wuli = heroDataInfo._Wuli;
			LuaDLL.lua_pushnumber(L, (double)_Wuli);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Wuli on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Zhili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 here, whereas Zhili further down is Int32.
			Int16 _Zhili = heroDataInfo._Zhili;
			LuaDLL.lua_pushnumber(L, (double)_Zhili);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Zhili on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__StartNengliang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 _StartNengliang = heroDataInfo._StartNengliang;
			LuaDLL.lua_pushnumber(L, (double)_StartNengliang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _StartNengliang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__XuliTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 _XuliTimes = heroDataInfo._XuliTimes;
			LuaDLL.lua_pushnumber(L, (double)_XuliTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _XuliTimes on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _Name = heroDataInfo._Name;
			LuaDLL.lua_pushstring(L, _Name);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Name on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Hanhua(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _Hanhua = heroDataInfo._Hanhua;
			LuaDLL.lua_pushstring(L, _Hanhua);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Hanhua on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__LiezhuanXianshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _LiezhuanXianshi = heroDataInfo._LiezhuanXianshi;
			LuaDLL.lua_pushinteger(L, _LiezhuanXianshi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _LiezhuanXianshi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SuipianMiaoshu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string suipianMiaoshu = heroDataInfo.SuipianMiaoshu;
			LuaDLL.lua_pushstring(L, suipianMiaoshu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SuipianMiaoshu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__Special(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _Special = heroDataInfo._Special;
			LuaDLL.lua_pushstring(L, _Special);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _Special on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_History(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string history = heroDataInfo.History;
			LuaDLL.lua_pushstring(L, history);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index History on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__HeroFace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _HeroFace = heroDataInfo._HeroFace;
			LuaDLL.lua_pushstring(L, _HeroFace);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _HeroFace on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__HeroFaceBeijing(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _HeroFaceBeijing = heroDataInfo._HeroFaceBeijing;
			LuaDLL.lua_pushstring(L, _HeroFaceBeijing);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _HeroFaceBeijing on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ZiyuanBaomingZuoqi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string _ZiyuanBaomingZuoqi = heroDataInfo._ZiyuanBaomingZuoqi;
			LuaDLL.lua_pushstring(L, _ZiyuanBaomingZuoqi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ZiyuanBaomingZuoqi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__ArmyTaopao(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// A float widened to double, so fractional values such as 0.5 reach Lua intact.
			float _ArmyTaopao = heroDataInfo._ArmyTaopao;
			LuaDLL.lua_pushnumber(L, (double)_ArmyTaopao);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _ArmyTaopao on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__HeroDeadAudioFx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 _HeroDeadAudioFx = heroDataInfo._HeroDeadAudioFx;
			LuaDLL.lua_pushinteger(L, _HeroDeadAudioFx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _HeroDeadAudioFx on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BaoType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// BaoType is an enum pushed through ToLua.Push, like Sex and HeroType.
			BaoType baoType = heroDataInfo.BaoType;
			ToLua.Push(L, baoType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index BaoType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroZiyuanBaoScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 heroZiyuanBaoScale = heroDataInfo.HeroZiyuanBaoScale;
			LuaDLL.lua_pushnumber(L, (double)heroZiyuanBaoScale);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroZiyuanBaoScale on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HorseZiyuanBaoScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 horseZiyuanBaoScale = heroDataInfo.HorseZiyuanBaoScale;
			LuaDLL.lua_pushnumber(L, (double)horseZiyuanBaoScale);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HorseZiyuanBaoScale on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OverheadStyle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 overheadStyle = heroDataInfo.OverheadStyle;
			LuaDLL.lua_pushnumber(L, (double)overheadStyle);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OverheadStyle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QuanStyle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 quanStyle = heroDataInfo.QuanStyle;
			LuaDLL.lua_pushnumber(L, (double)quanStyle);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index QuanStyle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RunTuoweiTX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 runTuoweiTX = heroDataInfo.RunTuoweiTX;
			LuaDLL.lua_pushinteger(L, runTuoweiTX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index RunTuoweiTX on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ModelRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 modelRange = heroDataInfo.ModelRange;
			LuaDLL.lua_pushnumber(L, (double)modelRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ModelRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZidongType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 zidongType = heroDataInfo.ZidongType;
			LuaDLL.lua_pushnumber(L, (double)zidongType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZidongType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OverheadPanelOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 overheadPanelOffset = heroDataInfo.OverheadPanelOffset;
			LuaDLL.lua_pushnumber(L, (double)overheadPanelOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OverheadPanelOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TongShuai(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 tongShuai = heroDataInfo.TongShuai;
			LuaDLL.lua_pushinteger(L, tongShuai);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TongShuai on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Tipo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, unlike the Int16 _Tipo, so it is pushed with lua_pushinteger.
			Int32 tipo = heroDataInfo.Tipo;
			LuaDLL.lua_pushinteger(L, tipo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Tipo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Wuli(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 pushed as an integer, unlike the Int16 _Wuli.
			Int32 wuli = heroDataInfo.Wuli;
			LuaDLL.lua_pushinteger(L, wuli);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Wuli on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Zhili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 pushed as an integer, unlike the Int16 _Zhili.
			Int32 zhili = heroDataInfo.Zhili;
			LuaDLL.lua_pushinteger(L, zhili);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Zhili on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartNengliang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16, the same type as _StartNengliang, pushed as a number.
			Int16 startNengliang = heroDataInfo.StartNengliang;
			LuaDLL.lua_pushnumber(L, (double)startNengliang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index StartNengliang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TypeIcon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 typeIcon = heroDataInfo.TypeIcon;
			LuaDLL.lua_pushnumber(L, (double)typeIcon);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TypeIcon on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_YinchangAudioFx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 yinchangAudioFx = heroDataInfo.YinchangAudioFx;
			LuaDLL.lua_pushinteger(L, yinchangAudioFx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index YinchangAudioFx on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Num1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// The float becomes a double, so a value like 1.5 reaches Lua as 1.5.
			float num = heroDataInfo.Num1;
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Num1 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Num2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Float widened to double, as for Num1.
			float num = heroDataInfo.Num2;
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Num2 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Num3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Float widened to double, as for Num1.
			float num = heroDataInfo.Num3;
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Num3 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_XuliTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 xuliTimes = heroDataInfo.XuliTimes;
			LuaDLL.lua_pushnumber(L, (double)xuliTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index XuliTimes on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyTaopao(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Float widened to double, like _ArmyTaopao.
			float armyTaopao = heroDataInfo.ArmyTaopao;
			LuaDLL.lua_pushnumber(L, (double)armyTaopao);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyTaopao on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// HeroType enum pushed through ToLua.Push.
			HeroType type = heroDataInfo.Type;
			ToLua.Push(L, type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Type on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MorenXing(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 morenXing = heroDataInfo.MorenXing;
			LuaDLL.lua_pushnumber(L, (double)morenXing);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MorenXing on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroFaceID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer; this is the value GetSkillIndex-style lookups take as a
			// face id argument type.
			Int32 heroFaceID = heroDataInfo.HeroFaceID;
			LuaDLL.lua_pushinteger(L, heroFaceID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFaceID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroZhenying(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Enum pushed through ToLua.Push.
			HeroZhenyingEnum heroZhenying = heroDataInfo.HeroZhenying;
			ToLua.Push(L, heroZhenying);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroZhenying on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AtkRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 atkRange = heroDataInfo.AtkRange;
			LuaDLL.lua_pushnumber(L, (double)atkRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AtkRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 speed = heroDataInfo.Speed;
			LuaDLL.lua_pushnumber(L, (double)speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Speed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhaomuCost(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 zhaomuCost = heroDataInfo.ZhaomuCost;
			LuaDLL.lua_pushinteger(L, zhaomuCost);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhaomuCost on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhaomuGet(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 zhaomuGet = heroDataInfo.ZhaomuGet;
			LuaDLL.lua_pushinteger(L, zhaomuGet);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhaomuGet on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Pinzhi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 pinzhi = heroDataInfo.Pinzhi;
			LuaDLL.lua_pushinteger(L, pinzhi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Pinzhi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroDeadAudioFx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 heroDeadAudioFx = heroDataInfo.HeroDeadAudioFx;
			LuaDLL.lua_pushinteger(L, heroDeadAudioFx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroDeadAudioFx on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 armyID = heroDataInfo.ArmyID;
			LuaDLL.lua_pushinteger(L, armyID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BaotiTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 baotiTime = heroDataInfo.BaotiTime;
			LuaDLL.lua_pushinteger(L, baotiTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index BaotiTime on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZiyuanBaomingZuoqi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string ziyuanBaomingZuoqi = heroDataInfo.ZiyuanBaomingZuoqi;
			LuaDLL.lua_pushstring(L, ziyuanBaomingZuoqi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZiyuanBaomingZuoqi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroBanshen(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string heroBanshen = heroDataInfo.HeroBanshen;
			LuaDLL.lua_pushstring(L, heroBanshen);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroBanshen on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SkillAtks(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 array passed to ToLua.Push without conversion.
			Int16[] skillAtks = heroDataInfo.SkillAtks;
			ToLua.Push(L, skillAtks);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SkillAtks on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZiyuanBaoming(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string ziyuanBaoming = heroDataInfo.ZiyuanBaoming;
			LuaDLL.lua_pushstring(L, ziyuanBaoming);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZiyuanBaoming on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShengjieID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 shengjieID = heroDataInfo.ShengjieID;
			LuaDLL.lua_pushinteger(L, shengjieID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShengjieID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Skills(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 array passed to ToLua.Push without conversion.
			Int32[] skills = heroDataInfo.Skills;
			ToLua.Push(L, skills);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Skills on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Jibans(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32 array passed to ToLua.Push without conversion.
			Int32[] jibans = heroDataInfo.Jibans;
			ToLua.Push(L, jibans);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Jibans on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_jbSList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// jbSList is the only member here that Lua can also assign, through set_jbSList.
			Dictionary<int, int> jbSList = heroDataInfo.jbSList;
			// Pushed as a C# Dictionary object with int keys and values, not as a Lua table.
			ToLua.PushSealed<Dictionary<int, int>>(L, jbSList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index jbSList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AnimaTemplateID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 animaTemplateID = heroDataInfo.AnimaTemplateID;
			LuaDLL.lua_pushnumber(L, (double)animaTemplateID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AnimaTemplateID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer; the underscore-named _ID is read by its own getter.
			Int32 iD = heroDataInfo.ID;
			LuaDLL.lua_pushinteger(L, iD);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EEID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 eEID = heroDataInfo.EEID;
			LuaDLL.lua_pushinteger(L, eEID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EEID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 type = heroDataInfo.Type1;
			LuaDLL.lua_pushinteger(L, type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Type1 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 type = heroDataInfo.Type2;
			LuaDLL.lua_pushinteger(L, type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Type2 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 type = heroDataInfo.Type3;
			LuaDLL.lua_pushinteger(L, type);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Type3 on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Sex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Enum pushed through ToLua.Push.
			Sex sex = heroDataInfo.Sex;
			ToLua.Push(L, sex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Sex on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MingziID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int16 pushed as a number.
			Int16 mingziID = heroDataInfo.MingziID;
			LuaDLL.lua_pushnumber(L, (double)mingziID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MingziID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string name = heroDataInfo.Name;
			LuaDLL.lua_pushstring(L, name);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Name on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_YouxianZhenwei(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string youxianZhenwei = heroDataInfo.YouxianZhenwei;
			LuaDLL.lua_pushstring(L, youxianZhenwei);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index YouxianZhenwei on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Hanhua(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string hanhua = heroDataInfo.Hanhua;
			LuaDLL.lua_pushstring(L, hanhua);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Hanhua on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LiezhuanXianshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Int32, pushed as an integer.
			Int32 liezhuanXianshi = heroDataInfo.LiezhuanXianshi;
			LuaDLL.lua_pushinteger(L, liezhuanXianshi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index LiezhuanXianshi on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Special(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string special = heroDataInfo.Special;
			LuaDLL.lua_pushstring(L, special);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Special on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroFace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string heroFace = heroDataInfo.HeroFace;
			LuaDLL.lua_pushstring(L, heroFace);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFace on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroFaceBeijing(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// String field copied into Lua.
			string heroFaceBeijing = heroDataInfo.HeroFaceBeijing;
			LuaDLL.lua_pushstring(L, heroFaceBeijing);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFaceBeijing on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_jbSList(IntPtr L)
	{
		// For a field assignment, slot 1 is the instance and slot 2 the value being assigned.
		object obj = null;
		int result;
		try
		{
			// As in the getters, slot 1 is read without a type check; a nil or foreign object
			// fails at the cast or the assignment below.
			obj = ToLua.ToObject(L, 1);
			HeroDataInfo heroDataInfo = (HeroDataInfo)obj;
			// Slot 2 is checked against Dictionary<int, int>, so assigning a plain Lua table or
			// another type raises a Lua error instead of storing it.
			Dictionary<int, int> jbSList = (Dictionary<int, int>)ToLua.CheckObject(L, 2, typeof(Dictionary<int, int>));
			// The field takes the dictionary reference obtained from Lua; nothing here builds a
			// new dictionary.
			heroDataInfo.jbSList = jbSList;
			// An assignment returns nothing to Lua, so zero values are reported.
			result = 0;
		}
		catch (Exception e)
		{
			// Uses the same nil-index message style as the getters, because a nil instance in slot
			// 1 is the usual way this setter fails.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index jbSList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Must run once on a LuaState before scripts use HeroDataInfo members. Every name registered
	/// below is what Lua code indexes, so renaming a string here breaks scripts even though the C#
	/// member stays the same.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class table for HeroDataInfo with object as its base. Every RegFunction and
		// RegVar below attaches to this open table, so they must sit between this call and
		// EndClass.
		L.BeginClass(typeof(HeroDataInfo), typeof(object), null);
		// Method entries; Lua calls them with colon syntax so the instance lands in slot 1,
		// matching the argument counts each wrapper checks.
		L.RegFunction("CalculationHP", new LuaCSFunction(HeroDataInfoWrap.CalculationHP));
		L.RegFunction("CalculationWugong", new LuaCSFunction(HeroDataInfoWrap.CalculationWugong));
		L.RegFunction("CalculationWufang", new LuaCSFunction(HeroDataInfoWrap.CalculationWufang));
		L.RegFunction("CalculationNu", new LuaCSFunction(HeroDataInfoWrap.CalculationNu));
		L.RegFunction("CalculationFagong", new LuaCSFunction(HeroDataInfoWrap.CalculationFagong));
		L.RegFunction("CalculationHPHuifu", new LuaCSFunction(HeroDataInfoWrap.CalculationHPHuifu));
		L.RegFunction("CalculationPowerHuifu", new LuaCSFunction(HeroDataInfoWrap.CalculationPowerHuifu));
		L.RegFunction("CalculationFafang", new LuaCSFunction(HeroDataInfoWrap.CalculationFafang));
		L.RegFunction("GetSKCLID", new LuaCSFunction(HeroDataInfoWrap.GetSKCLID));
		L.RegFunction("GetSKCLMaxID", new LuaCSFunction(HeroDataInfoWrap.GetSKCLMaxID));
		L.RegFunction("GetSkillIndex", new LuaCSFunction(HeroDataInfoWrap.GetSkillIndex));
		// No constructor entry is registered, so Lua scripts cannot build a HeroDataInfo through
		// this table and only work with instances handed to them.
		L.RegFunction("conStr", new LuaCSFunction(HeroDataInfoWrap.conStr));
		// Maps the __tostring metamethod to ToLua.op_ToString, so tostring(info) in Lua yields a
		// string form of the C# object.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a Lua field name with a getter; a null setter leaves Lua with no write
		// path for that field.
		L.RegVar("_HeroFaceID", new LuaCSFunction(HeroDataInfoWrap.get__HeroFaceID), null);
		L.RegVar("_ID", new LuaCSFunction(HeroDataInfoWrap.get__ID), null);
		L.RegVar("_Type1", new LuaCSFunction(HeroDataInfoWrap.get__Type1), null);
		L.RegVar("_Type2", new LuaCSFunction(HeroDataInfoWrap.get__Type2), null);
		L.RegVar("_Type3", new LuaCSFunction(HeroDataInfoWrap.get__Type3), null);
		L.RegVar("_ShengjieID", new LuaCSFunction(HeroDataInfoWrap.get__ShengjieID), null);
		L.RegVar("_ZiyuanBaoming", new LuaCSFunction(HeroDataInfoWrap.get__ZiyuanBaoming), null);
		L.RegVar("_Sex", new LuaCSFunction(HeroDataInfoWrap.get__Sex), null);
		L.RegVar("SurrenderCostID", new LuaCSFunction(HeroDataInfoWrap.get_SurrenderCostID), null);
		L.RegVar("_MingziID", new LuaCSFunction(HeroDataInfoWrap.get__MingziID), null);
		L.RegVar("_YouxianZhenwei", new LuaCSFunction(HeroDataInfoWrap.get__YouxianZhenwei), null);
		// Underscore-prefixed names and their plain counterparts are registered as separate fields
		// with separate getters, and several pairs differ in C# type, for example _Tipo as Int16
		// and Tipo as Int32.
		L.RegVar("_Type", new LuaCSFunction(HeroDataInfoWrap.get__Type), null);
		L.RegVar("_MorenXing", new LuaCSFunction(HeroDataInfoWrap.get__MorenXing), null);
		L.RegVar("_HeroZhenying", new LuaCSFunction(HeroDataInfoWrap.get__HeroZhenying), null);
		L.RegVar("IsZhaomu", new LuaCSFunction(HeroDataInfoWrap.get_IsZhaomu), null);
		L.RegVar("IsLoadingShow", new LuaCSFunction(HeroDataInfoWrap.get_IsLoadingShow), null);
		L.RegVar("IsWushuang", new LuaCSFunction(HeroDataInfoWrap.get_IsWushuang), null);
		L.RegVar("_TypeIcon", new LuaCSFunction(HeroDataInfoWrap.get__TypeIcon), null);
		L.RegVar("HeroZhaomuType", new LuaCSFunction(HeroDataInfoWrap.get_HeroZhaomuType), null);
		L.RegVar("_AtkRange", new LuaCSFunction(HeroDataInfoWrap.get__AtkRange), null);
		L.RegVar("_Speed", new LuaCSFunction(HeroDataInfoWrap.get__Speed), null);
		L.RegVar("_HeroBanshen", new LuaCSFunction(HeroDataInfoWrap.get__HeroBanshen), null);
		L.RegVar("HtitleHeroTitle", new LuaCSFunction(HeroDataInfoWrap.get_HtitleHeroTitle), null);
		L.RegVar("_SkillAtks", new LuaCSFunction(HeroDataInfoWrap.get__SkillAtks), null);
		L.RegVar("_Skills", new LuaCSFunction(HeroDataInfoWrap.get__Skills), null);
		L.RegVar("_Jibans", new LuaCSFunction(HeroDataInfoWrap.get__Jibans), null);
		L.RegVar("_Army", new LuaCSFunction(HeroDataInfoWrap.get__Army), null);
		L.RegVar("SuipianType", new LuaCSFunction(HeroDataInfoWrap.get_SuipianType), null);
		L.RegVar("TongYongSuiPian", new LuaCSFunction(HeroDataInfoWrap.get_TongYongSuiPian), null);
		L.RegVar("IsWeizhi", new LuaCSFunction(HeroDataInfoWrap.get_IsWeizhi), null);
		L.RegVar("_EEID", new LuaCSFunction(HeroDataInfoWrap.get__EEID), null);
		L.RegVar("_MoxingRange", new LuaCSFunction(HeroDataInfoWrap.get__MoxingRange), null);
		L.RegVar("QualityList", new LuaCSFunction(HeroDataInfoWrap.get_QualityList), null);
		L.RegVar("QualityMax", new LuaCSFunction(HeroDataInfoWrap.get_QualityMax), null);
		L.RegVar("_BaotiTime", new LuaCSFunction(HeroDataInfoWrap.get__BaotiTime), null);
		L.RegVar("_Pinzhi", new LuaCSFunction(HeroDataInfoWrap.get__Pinzhi), null);
		L.RegVar("_ZhaomuCost", new LuaCSFunction(HeroDataInfoWrap.get__ZhaomuCost), null);
		L.RegVar("_ZhaomuGet", new LuaCSFunction(HeroDataInfoWrap.get__ZhaomuGet), null);
		L.RegVar("_Tipo", new LuaCSFunction(HeroDataInfoWrap.get__Tipo), null);
		L.RegVar("_Wuli", new LuaCSFunction(HeroDataInfoWrap.get__Wuli), null);
		L.RegVar("_Zhili", new LuaCSFunction(HeroDataInfoWrap.get__Zhili), null);
		L.RegVar("_StartNengliang", new LuaCSFunction(HeroDataInfoWrap.get__StartNengliang), null);
		L.RegVar("_XuliTimes", new LuaCSFunction(HeroDataInfoWrap.get__XuliTimes), null);
		L.RegVar("_Name", new LuaCSFunction(HeroDataInfoWrap.get__Name), null);
		L.RegVar("_Hanhua", new LuaCSFunction(HeroDataInfoWrap.get__Hanhua), null);
		L.RegVar("_LiezhuanXianshi", new LuaCSFunction(HeroDataInfoWrap.get__LiezhuanXianshi), null);
		L.RegVar("SuipianMiaoshu", new LuaCSFunction(HeroDataInfoWrap.get_SuipianMiaoshu), null);
		L.RegVar("_Special", new LuaCSFunction(HeroDataInfoWrap.get__Special), null);
		L.RegVar("History", new LuaCSFunction(HeroDataInfoWrap.get_History), null);
		L.RegVar("_HeroFace", new LuaCSFunction(HeroDataInfoWrap.get__HeroFace), null);
		L.RegVar("_HeroFaceBeijing", new LuaCSFunction(HeroDataInfoWrap.get__HeroFaceBeijing), null);
		L.RegVar("_ZiyuanBaomingZuoqi", new LuaCSFunction(HeroDataInfoWrap.get__ZiyuanBaomingZuoqi), null);
		L.RegVar("_ArmyTaopao", new LuaCSFunction(HeroDataInfoWrap.get__ArmyTaopao), null);
		L.RegVar("_HeroDeadAudioFx", new LuaCSFunction(HeroDataInfoWrap.get__HeroDeadAudioFx), null);
		L.RegVar("BaoType", new LuaCSFunction(HeroDataInfoWrap.get_BaoType), null);
		L.RegVar("HeroZiyuanBaoScale", new LuaCSFunction(HeroDataInfoWrap.get_HeroZiyuanBaoScale), null);
		L.RegVar("HorseZiyuanBaoScale", new LuaCSFunction(HeroDataInfoWrap.get_HorseZiyuanBaoScale), null);
		L.RegVar("OverheadStyle", new LuaCSFunction(HeroDataInfoWrap.get_OverheadStyle), null);
		L.RegVar("QuanStyle", new LuaCSFunction(HeroDataInfoWrap.get_QuanStyle), null);
		L.RegVar("RunTuoweiTX", new LuaCSFunction(HeroDataInfoWrap.get_RunTuoweiTX), null);
		L.RegVar("ModelRange", new LuaCSFunction(HeroDataInfoWrap.get_ModelRange), null);
		L.RegVar("ZidongType", new LuaCSFunction(HeroDataInfoWrap.get_ZidongType), null);
		L.RegVar("OverheadPanelOffset", new LuaCSFunction(HeroDataInfoWrap.get_OverheadPanelOffset), null);
		L.RegVar("TongShuai", new LuaCSFunction(HeroDataInfoWrap.get_TongShuai), null);
		L.RegVar("Tipo", new LuaCSFunction(HeroDataInfoWrap.get_Tipo), null);
		L.RegVar("Wuli", new LuaCSFunction(HeroDataInfoWrap.get_Wuli), null);
		L.RegVar("Zhili", new LuaCSFunction(HeroDataInfoWrap.get_Zhili), null);
		L.RegVar("StartNengliang", new LuaCSFunction(HeroDataInfoWrap.get_StartNengliang), null);
		L.RegVar("TypeIcon", new LuaCSFunction(HeroDataInfoWrap.get_TypeIcon), null);
		L.RegVar("YinchangAudioFx", new LuaCSFunction(HeroDataInfoWrap.get_YinchangAudioFx), null);
		L.RegVar("Num1", new LuaCSFunction(HeroDataInfoWrap.get_Num1), null);
		L.RegVar("Num2", new LuaCSFunction(HeroDataInfoWrap.get_Num2), null);
		L.RegVar("Num3", new LuaCSFunction(HeroDataInfoWrap.get_Num3), null);
		L.RegVar("XuliTimes", new LuaCSFunction(HeroDataInfoWrap.get_XuliTimes), null);
		L.RegVar("ArmyTaopao", new LuaCSFunction(HeroDataInfoWrap.get_ArmyTaopao), null);
		L.RegVar("Type", new LuaCSFunction(HeroDataInfoWrap.get_Type), null);
		L.RegVar("MorenXing", new LuaCSFunction(HeroDataInfoWrap.get_MorenXing), null);
		L.RegVar("HeroFaceID", new LuaCSFunction(HeroDataInfoWrap.get_HeroFaceID), null);
		L.RegVar("HeroZhenying", new LuaCSFunction(HeroDataInfoWrap.get_HeroZhenying), null);
		L.RegVar("AtkRange", new LuaCSFunction(HeroDataInfoWrap.get_AtkRange), null);
		L.RegVar("Speed", new LuaCSFunction(HeroDataInfoWrap.get_Speed), null);
		L.RegVar("ZhaomuCost", new LuaCSFunction(HeroDataInfoWrap.get_ZhaomuCost), null);
		L.RegVar("ZhaomuGet", new LuaCSFunction(HeroDataInfoWrap.get_ZhaomuGet), null);
		L.RegVar("Pinzhi", new LuaCSFunction(HeroDataInfoWrap.get_Pinzhi), null);
		L.RegVar("HeroDeadAudioFx", new LuaCSFunction(HeroDataInfoWrap.get_HeroDeadAudioFx), null);
		L.RegVar("ArmyID", new LuaCSFunction(HeroDataInfoWrap.get_ArmyID), null);
		L.RegVar("BaotiTime", new LuaCSFunction(HeroDataInfoWrap.get_BaotiTime), null);
		L.RegVar("ZiyuanBaomingZuoqi", new LuaCSFunction(HeroDataInfoWrap.get_ZiyuanBaomingZuoqi), null);
		L.RegVar("HeroBanshen", new LuaCSFunction(HeroDataInfoWrap.get_HeroBanshen), null);
		L.RegVar("SkillAtks", new LuaCSFunction(HeroDataInfoWrap.get_SkillAtks), null);
		L.RegVar("ZiyuanBaoming", new LuaCSFunction(HeroDataInfoWrap.get_ZiyuanBaoming), null);
		L.RegVar("ShengjieID", new LuaCSFunction(HeroDataInfoWrap.get_ShengjieID), null);
		L.RegVar("Skills", new LuaCSFunction(HeroDataInfoWrap.get_Skills), null);
		L.RegVar("Jibans", new LuaCSFunction(HeroDataInfoWrap.get_Jibans), null);
		// The only field registered with both a getter and a setter, so Lua can replace jbSList
		// with another Dictionary<int, int>.
		L.RegVar("jbSList", new LuaCSFunction(HeroDataInfoWrap.get_jbSList), new LuaCSFunction(HeroDataInfoWrap.set_jbSList));
		L.RegVar("AnimaTemplateID", new LuaCSFunction(HeroDataInfoWrap.get_AnimaTemplateID), null);
		L.RegVar("ID", new LuaCSFunction(HeroDataInfoWrap.get_ID), null);
		L.RegVar("EEID", new LuaCSFunction(HeroDataInfoWrap.get_EEID), null);
		L.RegVar("Type1", new LuaCSFunction(HeroDataInfoWrap.get_Type1), null);
		L.RegVar("Type2", new LuaCSFunction(HeroDataInfoWrap.get_Type2), null);
		L.RegVar("Type3", new LuaCSFunction(HeroDataInfoWrap.get_Type3), null);
		L.RegVar("Sex", new LuaCSFunction(HeroDataInfoWrap.get_Sex), null);
		L.RegVar("MingziID", new LuaCSFunction(HeroDataInfoWrap.get_MingziID), null);
		L.RegVar("Name", new LuaCSFunction(HeroDataInfoWrap.get_Name), null);
		L.RegVar("YouxianZhenwei", new LuaCSFunction(HeroDataInfoWrap.get_YouxianZhenwei), null);
		L.RegVar("Hanhua", new LuaCSFunction(HeroDataInfoWrap.get_Hanhua), null);
		L.RegVar("LiezhuanXianshi", new LuaCSFunction(HeroDataInfoWrap.get_LiezhuanXianshi), null);
		L.RegVar("Special", new LuaCSFunction(HeroDataInfoWrap.get_Special), null);
		L.RegVar("HeroFace", new LuaCSFunction(HeroDataInfoWrap.get_HeroFace), null);
		L.RegVar("HeroFaceBeijing", new LuaCSFunction(HeroDataInfoWrap.get_HeroFaceBeijing), null);
		// Closes the class table opened by BeginClass; registrations added after this line would
		// not attach to HeroDataInfo.
		L.EndClass();
	}
}
