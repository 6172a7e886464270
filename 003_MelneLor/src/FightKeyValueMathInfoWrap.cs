/*
 * Exposes FightKeyValueMathInfo to Lua scripts through the ToLua binding layer. Register declares
 * the class in a LuaState with System.Object as its base and binds a constructor named New, the
 * instance method conStr, a __tostring metamethod and a set of properties that have getters but no
 * setters. Each callback receives the raw Lua state pointer, reads its arguments from the Lua
 * stack, calls into the managed object and pushes one result, returning 1 as the count of values
 * it leaves. Exceptions are caught inside every callback and turned into Lua errors, so no managed
 * exception crosses the native boundary. Register has to run before any Lua code touches these
 * names.
 */
using System;
using System.Text;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds only static members and is never instantiated here; its callbacks are reachable only
/// through the function pointers that Register hands to the LuaState.
/// </summary>
public class FightKeyValueMathInfoWrap
{
	/// <summary>
	/// Every registration between BeginClass and EndClass is attached to the class table that
	/// BeginClass opens, so these calls must stay inside that pair and in that order.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing System.Object as the base makes this class a root in the Lua-side type
		// hierarchy, with no other wrapped parent whose members it would inherit.
		L.BeginClass(typeof(FightKeyValueMathInfo), typeof(System.Object));
		// Bound as an ordinary function, so Lua calls it on an instance, and the callback then
		// finds that instance as stack argument 1.
		L.RegFunction("conStr", conStr);
		// Lua's New maps onto _CreateFightKeyValueMathInfo, which accepts exactly one argument
		// shape.
		L.RegFunction("New", _CreateFightKeyValueMathInfo);
		// Uses the library's shared ToString bridge, so tostring(obj) in Lua yields whatever the
		// managed object's ToString returns.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// The null setter leaves this property read-only from Lua, and the same holds for every
		// RegVar below; Lua code can read these values but cannot assign them through the binding.
		L.RegVar("ID", get_ID, null);
		// NTiliBeishu and Nnu, like ID, are short values that their getters push as Lua numbers.
		L.RegVar("NTiliBeishu", get_NTiliBeishu, null);
		L.RegVar("Nnu", get_Nnu, null);
		// The ...Zhandouli entries are float properties, each widened to a double on the Lua side.
		L.RegVar("HPHeroZhandouli", get_HPHeroZhandouli, null);
		L.RegVar("WugongHeroZhandouli", get_WugongHeroZhandouli, null);
		L.RegVar("WufangHeroZhandouli", get_WufangHeroZhandouli, null);
		L.RegVar("NuHeroZhandouli", get_NuHeroZhandouli, null);
		L.RegVar("HPArmyZhandouli", get_HPArmyZhandouli, null);
		L.RegVar("WugongArmyZhandouli", get_WugongArmyZhandouli, null);
		L.RegVar("WufangArmyZhandouli", get_WufangArmyZhandouli, null);
		// The HeroGuding group returns int arrays, which are handed over with ToLua.Push rather
		// than as plain numbers.
		L.RegVar("HeroGudingHP", get_HeroGudingHP, null);
		L.RegVar("HeroGudingWugong", get_HeroGudingWugong, null);
		L.RegVar("HeroGudingWufang", get_HeroGudingWufang, null);
		L.RegVar("HeroGudingNu", get_HeroGudingNu, null);
		L.RegVar("HeroGudingFagong", get_HeroGudingFagong, null);
		L.RegVar("HeroGudingFafang", get_HeroGudingFafang, null);
		// The HeroGrow, ArmyGrow, ArmyMonsterGrow, MonsterGrow and Qianghua groups are int
		// properties pushed with lua_pushinteger.
		L.RegVar("HeroGrowHP", get_HeroGrowHP, null);
		L.RegVar("HeroGrowWugong", get_HeroGrowWugong, null);
		L.RegVar("HeroGrowWufang", get_HeroGrowWufang, null);
		L.RegVar("HeroGrowNu", get_HeroGrowNu, null);
		// NJingshenBeishu is registered apart from the other short values but is read in the same
		// way as NTiliBeishu.
		L.RegVar("NJingshenBeishu", get_NJingshenBeishu, null);
		L.RegVar("FagongHeroZhandouli", get_FagongHeroZhandouli, null);
		L.RegVar("FafangHeroZhandouli", get_FafangHeroZhandouli, null);
		L.RegVar("FagongArmyZhandouli", get_FagongArmyZhandouli, null);
		L.RegVar("FafangArmyZhandouli", get_FafangArmyZhandouli, null);
		L.RegVar("HeroGrowFagong", get_HeroGrowFagong, null);
		L.RegVar("HeroGrowFafang", get_HeroGrowFafang, null);
		L.RegVar("ArmyGrowFagong", get_ArmyGrowFagong, null);
		L.RegVar("ArmyGrowFafang", get_ArmyGrowFafang, null);
		// ArmyMonsterGrow and MonsterGrow share suffixes but are separate properties on the
		// managed class, each with its own getter.
		L.RegVar("ArmyMonsterGrowHP", get_ArmyMonsterGrowHP, null);
		L.RegVar("ArmyMonsterGrowWugong", get_ArmyMonsterGrowWugong, null);
		L.RegVar("ArmyMonsterGrowWufang", get_ArmyMonsterGrowWufang, null);
		L.RegVar("ArmyMonsterGrowFagong", get_ArmyMonsterGrowFagong, null);
		L.RegVar("ArmyMonsterGrowFafang", get_ArmyMonsterGrowFafang, null);
		L.RegVar("ArmyMonsterGrowNu", get_ArmyMonsterGrowNu, null);
		L.RegVar("MonsterGrowHPHuifu", get_MonsterGrowHPHuifu, null);
		L.RegVar("ArmyGrowHP", get_ArmyGrowHP, null);
		L.RegVar("ArmyGrowWugong", get_ArmyGrowWugong, null);
		L.RegVar("ArmyGrowWufang", get_ArmyGrowWufang, null);
		L.RegVar("ArmyGrowNu", get_ArmyGrowNu, null);
		L.RegVar("MonsterGrowHP", get_MonsterGrowHP, null);
		L.RegVar("MonsterGrowWugong", get_MonsterGrowWugong, null);
		L.RegVar("MonsterGrowWufang", get_MonsterGrowWufang, null);
		L.RegVar("MonsterGrowNu", get_MonsterGrowNu, null);
		L.RegVar("MonsterGrowFagong", get_MonsterGrowFagong, null);
		L.RegVar("MonsterGrowFafang", get_MonsterGrowFafang, null);
		L.RegVar("QianghuaWugong", get_QianghuaWugong, null);
		L.RegVar("QianghuaWufang", get_QianghuaWufang, null);
		L.RegVar("QianghuaFagong", get_QianghuaFagong, null);
		L.RegVar("QianghuaFafang", get_QianghuaFafang, null);
		L.RegVar("QianghuaHP", get_QianghuaHP, null);
		L.RegVar("QianghuaNu", get_QianghuaNu, null);
		// The properties from here down to TongshuaiHeroZhandouli are all float values pushed with
		// lua_pushnumber.
		L.RegVar("HPHuifuHeroZhandouli", get_HPHuifuHeroZhandouli, null);
		L.RegVar("NengliangHuifuHeroZhandouli", get_NengliangHuifuHeroZhandouli, null);
		L.RegVar("ChushiNengliangHeroZhandouli", get_ChushiNengliangHeroZhandouli, null);
		L.RegVar("JianshaoNengliangHeroZhandouli", get_JianshaoNengliangHeroZhandouli, null);
		L.RegVar("SuijiMonsterModulus", get_SuijiMonsterModulus, null);
		L.RegVar("TipoHeroZhandouli", get_TipoHeroZhandouli, null);
		L.RegVar("WuliHeroZhandouli", get_WuliHeroZhandouli, null);
		L.RegVar("ZhiliHeroZhandouli", get_ZhiliHeroZhandouli, null);
		L.RegVar("TongshuaiHeroZhandouli", get_TongshuaiHeroZhandouli, null);
		// Closes the class table opened by BeginClass; no further members can be added to it after
		// this call.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native code may invoke through a
	/// function pointer, which ahead-of-time compiled platforms need to build the native entry
	/// point.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFightKeyValueMathInfo(System.IntPtr L)
	{
		try {
			// lua_gettop reports how many arguments Lua passed, because a constructor call carries
			// no receiver object on the stack.
			int count = LuaDLL.lua_gettop(L);

			// Only the two-argument form is supported; New(reader, 5) builds an object, while
			// New(reader) or New(reader, 5, 6) falls through to the error branch.
			if (count == 2)
			{
				// CheckObject raises a Lua error when argument 1 is not an ITabReader, so a wrong
				// type never reaches the constructor.
				ITabReader arg0 = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
				// luaL_checknumber yields a double and the C# cast truncates toward zero, so 3.7
				// becomes 3 and -3.7 becomes -3 before the constructor sees it.
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
				FightKeyValueMathInfo obj = new FightKeyValueMathInfo(arg0,arg1);
				// Wraps the new instance as Lua userdata; the returned 1 tells Lua that a single
				// value sits on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises the Lua error; the return only supplies the int that the
				// method signature requires.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightKeyValueMathInfo.New");
			}
		}
		catch(Exception e)
		{
			// Any exception from the reader or the constructor becomes a Lua error here instead of
			// escaping into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// conStr delegates to the instance method of the same name and gives its StringBuilder back to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int conStr(System.IntPtr L)
	{
		try
		{
			// The single argument is the receiver, so Lua has to call it as obj:conStr(); passing
			// extra values makes this check fail.
			ToLua.CheckArgsCount(L, 1);
			// Unlike the property getters, this entry checks the type of argument 1 and raises a
			// Lua error for anything other than a FightKeyValueMathInfo.
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)ToLua.CheckObject<FightKeyValueMathInfo>(L, 1);
			System.Text.StringBuilder o = obj.conStr();
			// The StringBuilder travels as a wrapped object, not as a Lua string, so Lua code has
			// to convert it itself if it needs text.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			// Failures inside obj.conStr surface to Lua through the same exception path as the
			// argument checks.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getters share one pattern: read the receiver from stack slot 1, cast it, read one property
	/// and push it. ID is a short, so every value from -32768 to 32767 fits exactly in a Lua
	/// number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can pass the receiver, still null if
		// the lookup never filled it, to toluaL_exception together with the nil-index message.
		object o = null;
		try
		{
			// ToObject performs no type check; a nil receiver leaves o null so the property read
			// throws, and a receiver of another type makes the cast on the next line throw.
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			short ret = obj.ID;
			// lua_pushnumber widens the short to a double; for example, an ID of 42 arrives in Lua
			// as the number 42.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The message names the property so a Lua-side error points at the field that was
			// being read.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ID on a nil value");
		}
	}

	/// <summary>
	/// Reads NTiliBeishu, a short, with the same receiver handling as get_ID.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NTiliBeishu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			short ret = obj.NTiliBeishu;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NTiliBeishu on a nil value");
		}
	}

	/// <summary>
	/// Reads Nnu, another short pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Nnu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			short ret = obj.Nnu;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Nnu on a nil value");
		}
	}

	/// <summary>
	/// First float getter; a float widens to a double exactly, so 0.1f shows up in Lua as
	/// 0.10000000149011612 rather than 0.1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HPHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.HPHeroZhandouli;
			// Widening keeps the float's full value, and Lua receives its binary approximation
			// unchanged.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HPHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads WugongHeroZhandouli as a float; a wrong receiver type ends in the catch block with
	/// this property's message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WugongHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.WugongHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WugongHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads WufangHeroZhandouli as a float with the same push path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WufangHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.WufangHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WufangHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads NuHeroZhandouli, a float pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NuHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.NuHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NuHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// First of the Army...Zhandouli float getters; they mirror the Hero... ones but read separate
	/// properties.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HPArmyZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.HPArmyZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HPArmyZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads WugongArmyZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WugongArmyZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.WugongArmyZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WugongArmyZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads WufangArmyZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WufangArmyZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.WufangArmyZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WufangArmyZhandouli on a nil value");
		}
	}

	/// <summary>
	/// First array getter: HeroGudingHP is an int[] and goes through ToLua.Push instead of a
	/// numeric push.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGudingHP(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int[] ret = obj.HeroGudingHP;
			// ToLua.Push picks its array overload from the static type int[], so the value Lua
			// gets is a wrapped array and not a Lua table of numbers.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGudingHP on a nil value");
		}
	}

	/// <summary>
	/// Reads the HeroGudingWugong int array in the same way as HeroGudingHP.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGudingWugong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int[] ret = obj.HeroGudingWugong;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGudingWugong on a nil value");
		}
	}

	/// <summary>
	/// Reads the HeroGudingWufang int array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGudingWufang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int[] ret = obj.HeroGudingWufang;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGudingWufang on a nil value");
		}
	}

	/// <summary>
	/// Reads the HeroGudingNu int array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGudingNu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int[] ret = obj.HeroGudingNu;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGudingNu on a nil value");
		}
	}

	/// <summary>
	/// Reads the HeroGudingFagong int array.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGudingFagong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int[] ret = obj.HeroGudingFagong;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGudingFagong on a nil value");
		}
	}

	/// <summary>
	/// Reads the HeroGudingFafang int array, the last array-valued property.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGudingFafang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int[] ret = obj.HeroGudingFafang;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGudingFafang on a nil value");
		}
	}

	/// <summary>
	/// First int getter; int values go through lua_pushinteger, unlike the short and float
	/// properties.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGrowHP(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.HeroGrowHP;
			// The returned 1 again reports a single pushed value, which is the property result.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGrowHP on a nil value");
		}
	}

	/// <summary>
	/// Reads HeroGrowWugong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGrowWugong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.HeroGrowWugong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGrowWugong on a nil value");
		}
	}

	/// <summary>
	/// Reads HeroGrowWufang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGrowWufang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.HeroGrowWufang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGrowWufang on a nil value");
		}
	}

	/// <summary>
	/// Reads HeroGrowNu as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGrowNu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.HeroGrowNu;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGrowNu on a nil value");
		}
	}

	/// <summary>
	/// NJingshenBeishu is a short, so it takes lua_pushnumber even though it sits between int
	/// getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NJingshenBeishu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			short ret = obj.NJingshenBeishu;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NJingshenBeishu on a nil value");
		}
	}

	/// <summary>
	/// Reads FagongHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FagongHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.FagongHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FagongHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads FafangHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FafangHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.FafangHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FafangHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads FagongArmyZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FagongArmyZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.FagongArmyZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FagongArmyZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads FafangArmyZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FafangArmyZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.FafangArmyZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FafangArmyZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads HeroGrowFagong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGrowFagong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.HeroGrowFagong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGrowFagong on a nil value");
		}
	}

	/// <summary>
	/// Reads HeroGrowFafang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroGrowFafang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.HeroGrowFafang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HeroGrowFafang on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyGrowFagong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyGrowFagong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyGrowFagong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyGrowFagong on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyGrowFafang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyGrowFafang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyGrowFafang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyGrowFafang on a nil value");
		}
	}

	/// <summary>
	/// First of the ArmyMonsterGrow int getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyMonsterGrowHP(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyMonsterGrowHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyMonsterGrowHP on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyMonsterGrowWugong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyMonsterGrowWugong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyMonsterGrowWugong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyMonsterGrowWugong on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyMonsterGrowWufang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyMonsterGrowWufang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyMonsterGrowWufang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyMonsterGrowWufang on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyMonsterGrowFagong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyMonsterGrowFagong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyMonsterGrowFagong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyMonsterGrowFagong on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyMonsterGrowFafang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyMonsterGrowFafang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyMonsterGrowFafang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyMonsterGrowFafang on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyMonsterGrowNu as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyMonsterGrowNu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyMonsterGrowNu;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyMonsterGrowNu on a nil value");
		}
	}

	/// <summary>
	/// Reads MonsterGrowHPHuifu as an int; it is registered next to the ArmyMonsterGrow group but
	/// is a separate property.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowHPHuifu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowHPHuifu;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowHPHuifu on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyGrowHP as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyGrowHP(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyGrowHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyGrowHP on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyGrowWugong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyGrowWugong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyGrowWugong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyGrowWugong on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyGrowWufang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyGrowWufang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyGrowWufang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyGrowWufang on a nil value");
		}
	}

	/// <summary>
	/// Reads ArmyGrowNu as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ArmyGrowNu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.ArmyGrowNu;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ArmyGrowNu on a nil value");
		}
	}

	/// <summary>
	/// First of the MonsterGrow int getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowHP(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowHP on a nil value");
		}
	}

	/// <summary>
	/// Reads MonsterGrowWugong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowWugong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowWugong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowWugong on a nil value");
		}
	}

	/// <summary>
	/// Reads MonsterGrowWufang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowWufang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowWufang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowWufang on a nil value");
		}
	}

	/// <summary>
	/// Reads MonsterGrowNu as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowNu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowNu;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowNu on a nil value");
		}
	}

	/// <summary>
	/// Reads MonsterGrowFagong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowFagong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowFagong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowFagong on a nil value");
		}
	}

	/// <summary>
	/// Reads MonsterGrowFafang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MonsterGrowFafang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.MonsterGrowFafang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index MonsterGrowFafang on a nil value");
		}
	}

	/// <summary>
	/// First of the Qianghua int getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianghuaWugong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.QianghuaWugong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QianghuaWugong on a nil value");
		}
	}

	/// <summary>
	/// Reads QianghuaWufang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianghuaWufang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.QianghuaWufang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QianghuaWufang on a nil value");
		}
	}

	/// <summary>
	/// Reads QianghuaFagong as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianghuaFagong(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.QianghuaFagong;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QianghuaFagong on a nil value");
		}
	}

	/// <summary>
	/// Reads QianghuaFafang as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianghuaFafang(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.QianghuaFafang;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QianghuaFafang on a nil value");
		}
	}

	/// <summary>
	/// Reads QianghuaHP as an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianghuaHP(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.QianghuaHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QianghuaHP on a nil value");
		}
	}

	/// <summary>
	/// Reads QianghuaNu as an int, the last int-valued property.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianghuaNu(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			int ret = obj.QianghuaNu;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index QianghuaNu on a nil value");
		}
	}

	/// <summary>
	/// Float getters resume here and continue to the end of the class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HPHuifuHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.HPHuifuHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HPHuifuHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads NengliangHuifuHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NengliangHuifuHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.NengliangHuifuHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index NengliangHuifuHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads ChushiNengliangHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ChushiNengliangHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.ChushiNengliangHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ChushiNengliangHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads JianshaoNengliangHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_JianshaoNengliangHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.JianshaoNengliangHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index JianshaoNengliangHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// SuijiMonsterModulus is the only float here without the Zhandouli suffix, yet it is read and
	/// pushed the same way.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SuijiMonsterModulus(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.SuijiMonsterModulus;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SuijiMonsterModulus on a nil value");
		}
	}

	/// <summary>
	/// Reads TipoHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipoHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.TipoHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TipoHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads WuliHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WuliHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.WuliHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WuliHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads ZhiliHeroZhandouli as a float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ZhiliHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.ZhiliHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ZhiliHeroZhandouli on a nil value");
		}
	}

	/// <summary>
	/// Reads TongshuaiHeroZhandouli, the last property registered; any new property needs both a
	/// getter like this and a matching RegVar line in Register.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TongshuaiHeroZhandouli(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			FightKeyValueMathInfo obj = (FightKeyValueMathInfo)o;
			float ret = obj.TongshuaiHeroZhandouli;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// As in every getter, the nil-receiver message passed here is used when Lua indexes a
			// nil value for this property.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TongshuaiHeroZhandouli on a nil value");
		}
	}
}
