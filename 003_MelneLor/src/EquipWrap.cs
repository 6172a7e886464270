/*
 * Exposes the C# Equip type to Lua through ToLua so scripts can create equipment, call two static
 * id helpers and read or write its fields. Register must run on a LuaState before any script
 * touches Equip: it opens a class table, binds every callback below by name, then closes the
 * table. Each callback gets the raw Lua state, reads its arguments from the Lua stack, calls into
 * Equip, pushes any result and returns how many values it pushed. Getters return 1 and setters 0.
 * Exceptions are caught and turned into Lua errors, so none cross the native boundary.
 */
using System;
using LuaInterface;

public class EquipWrap
{
	public static void Register(LuaState L)
	{
		// Opens the Lua class table for Equip with object as its base type. Every RegFunction and
		// RegVar call until EndClass attaches to this table, so EndClass has to stay last or the
		// later bindings land in the wrong place.
		L.BeginClass(typeof(Equip), typeof(object), null);
		// Registered as plain functions on the class table. Both check for exactly one argument,
		// so Lua must call them with a dot, as in Equip.IsVirtualEquipID(id). Colon syntax would
		// also pass the class table, making two arguments, and the count check would fail.
		L.RegFunction("IsVirtualEquipID", new LuaCSFunction(EquipWrap.IsVirtualEquipID));
		L.RegFunction("VirtualEquipID2Name", new LuaCSFunction(EquipWrap.VirtualEquipID2Name));
		// Lua's Equip.New() is bound to _CreateEquip, which accepts only the zero-argument form.
		L.RegFunction("New", new LuaCSFunction(EquipWrap._CreateEquip));
		// tostring on an Equip userdata goes through ToLua's shared op_ToString handler rather
		// than a wrapper written here.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter. Reading equip.sid in Lua runs get_sid with the
		// object at stack index 1. Assigning equip.sid = v runs set_sid with the object at index 1
		// and v at index 2.
		L.RegVar("sid", new LuaCSFunction(EquipWrap.get_sid), new LuaCSFunction(EquipWrap.set_sid));
		L.RegVar("quality", new LuaCSFunction(EquipWrap.get_quality), new LuaCSFunction(EquipWrap.set_quality));
		// The Hero* and Army* entries all carry I_AAttr objects rather than plain numbers, so Lua
		// reads and assigns whole attribute objects.
		L.RegVar("HeroTipo", new LuaCSFunction(EquipWrap.get_HeroTipo), new LuaCSFunction(EquipWrap.set_HeroTipo));
		L.RegVar("HeroWuli", new LuaCSFunction(EquipWrap.get_HeroWuli), new LuaCSFunction(EquipWrap.set_HeroWuli));
		L.RegVar("HeroZhili", new LuaCSFunction(EquipWrap.get_HeroZhili), new LuaCSFunction(EquipWrap.set_HeroZhili));
		L.RegVar("HeroTongshuai", new LuaCSFunction(EquipWrap.get_HeroTongshuai), new LuaCSFunction(EquipWrap.set_HeroTongshuai));
		L.RegVar("HeroHP", new LuaCSFunction(EquipWrap.get_HeroHP), new LuaCSFunction(EquipWrap.set_HeroHP));
		L.RegVar("HeroWugong", new LuaCSFunction(EquipWrap.get_HeroWugong), new LuaCSFunction(EquipWrap.set_HeroWugong));
		L.RegVar("HeroWufang", new LuaCSFunction(EquipWrap.get_HeroWufang), new LuaCSFunction(EquipWrap.set_HeroWufang));
		L.RegVar("HeroFagong", new LuaCSFunction(EquipWrap.get_HeroFagong), new LuaCSFunction(EquipWrap.set_HeroFagong));
		L.RegVar("HeroFafang", new LuaCSFunction(EquipWrap.get_HeroFafang), new LuaCSFunction(EquipWrap.set_HeroFafang));
		L.RegVar("HeroNu", new LuaCSFunction(EquipWrap.get_HeroNu), new LuaCSFunction(EquipWrap.set_HeroNu));
		L.RegVar("HeroHPHuifu", new LuaCSFunction(EquipWrap.get_HeroHPHuifu), new LuaCSFunction(EquipWrap.set_HeroHPHuifu));
		L.RegVar("HeroNenglianghuifu", new LuaCSFunction(EquipWrap.get_HeroNenglianghuifu), new LuaCSFunction(EquipWrap.set_HeroNenglianghuifu));
		L.RegVar("HeroJianNengliang", new LuaCSFunction(EquipWrap.get_HeroJianNengliang), new LuaCSFunction(EquipWrap.set_HeroJianNengliang));
		L.RegVar("HeroJiaNengliang", new LuaCSFunction(EquipWrap.get_HeroJiaNengliang), new LuaCSFunction(EquipWrap.set_HeroJiaNengliang));
		L.RegVar("ArmyHP", new LuaCSFunction(EquipWrap.get_ArmyHP), new LuaCSFunction(EquipWrap.set_ArmyHP));
		L.RegVar("ArmyWugong", new LuaCSFunction(EquipWrap.get_ArmyWugong), new LuaCSFunction(EquipWrap.set_ArmyWugong));
		L.RegVar("ArmyWufang", new LuaCSFunction(EquipWrap.get_ArmyWufang), new LuaCSFunction(EquipWrap.set_ArmyWufang));
		L.RegVar("ArmyFagong", new LuaCSFunction(EquipWrap.get_ArmyFagong), new LuaCSFunction(EquipWrap.set_ArmyFagong));
		L.RegVar("ArmyFafang", new LuaCSFunction(EquipWrap.get_ArmyFafang), new LuaCSFunction(EquipWrap.set_ArmyFafang));
		// ExSkillIDs moves a set object between Lua and C#. The setter only accepts a
		// HashSet<int>.
		L.RegVar("ExSkillIDs", new LuaCSFunction(EquipWrap.get_ExSkillIDs), new LuaCSFunction(EquipWrap.set_ExSkillIDs));
		L.RegVar("ZhuanwuSkillId", new LuaCSFunction(EquipWrap.get_ZhuanwuSkillId), new LuaCSFunction(EquipWrap.set_ZhuanwuSkillId));
		// ZhuanwuSkillLevel is stored as a short, so values written from Lua are truncated to a
		// short.
		L.RegVar("ZhuanwuSkillLevel", new LuaCSFunction(EquipWrap.get_ZhuanwuSkillLevel), new LuaCSFunction(EquipWrap.set_ZhuanwuSkillLevel));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, so it can be handed to Lua as a
	/// function pointer under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateEquip(IntPtr L)
	{
		// Holds the number of values left on the Lua stack for the caller, or the value returned
		// by the error helpers.
		int result;
		try
		{
			// lua_gettop gives the number of arguments Lua passed to New.
			int num = LuaDLL.lua_gettop(L);
			// Only a call with no arguments builds an object. Equip.New(1), for example, has a top
			// of 1 and falls through to the error branch.
			if (num == 0)
			{
				Equip obj = new Equip();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// Raises a Lua error with this message instead of returning a partly built object.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Equip.New");
			}
		}
		catch (Exception e)
		{
			// Any exception thrown by the Equip constructor or by PushObject is converted into a
			// Lua error here.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsVirtualEquipID(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly one argument. Both too few and too many raise an error before Equip
			// is called.
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber raises a Lua error for a non-number argument. The double it returns
			// is cast to int, which drops the fraction toward zero: 7.9 becomes 7 and -7.9 becomes
			// -7.
			int equipId = (int)LuaDLL.luaL_checknumber(L, 1);
			bool b = Equip.IsVirtualEquipID(equipId);
			// The single boolean pushed here is the function's one return value, which matches
			// result = 1.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VirtualEquipID2Name(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The id is truncated the same way as in IsVirtualEquipID, so 12.5 is looked up as 12.
			int equipId = (int)LuaDLL.luaL_checknumber(L, 1);
			string s = Equip.VirtualEquipID2Name(equipId);
			// Pushes the name as a Lua string, giving the caller one return value.
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sid(IntPtr L)
	{
		// obj is declared outside the try so the catch can hand it to toluaL_exception. That lets
		// the helper report a missing receiver with the "nil value" message instead of a bare
		// exception.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A receiver that is not an Equip throws InvalidCastException here. A null receiver
			// passes the cast, then fails on the field access in the next line; both paths end in
			// the catch.
			Equip equip = (Equip)obj;
			int i = equip.sid;
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index sid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_quality(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			byte b = equip.quality;
			// The byte is widened to double, so a quality of 5 arrives in Lua as 5.
			LuaDLL.lua_pushnumber(L, (double)b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index quality on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroTipo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			// Whatever HeroTipo holds, including null, is passed to PushObject unchanged.
			I_AAttr heroTipo = equip.HeroTipo;
			ToLua.PushObject(L, heroTipo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroTipo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroWuli(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroWuli = equip.HeroWuli;
			ToLua.PushObject(L, heroWuli);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWuli on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroZhili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroZhili = equip.HeroZhili;
			ToLua.PushObject(L, heroZhili);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroZhili on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroTongshuai(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroTongshuai = equip.HeroTongshuai;
			ToLua.PushObject(L, heroTongshuai);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroTongshuai on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroHP = equip.HeroHP;
			ToLua.PushObject(L, heroHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroWugong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroWugong = equip.HeroWugong;
			ToLua.PushObject(L, heroWugong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWugong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroWufang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroWufang = equip.HeroWufang;
			ToLua.PushObject(L, heroWufang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWufang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroFagong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroFagong = equip.HeroFagong;
			ToLua.PushObject(L, heroFagong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFagong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroFafang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroFafang = equip.HeroFafang;
			ToLua.PushObject(L, heroFafang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFafang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroNu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroNu = equip.HeroNu;
			ToLua.PushObject(L, heroNu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroNu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroHPHuifu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroHPHuifu = equip.HeroHPHuifu;
			ToLua.PushObject(L, heroHPHuifu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroHPHuifu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroNenglianghuifu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroNenglianghuifu = equip.HeroNenglianghuifu;
			ToLua.PushObject(L, heroNenglianghuifu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroNenglianghuifu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroJianNengliang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroJianNengliang = equip.HeroJianNengliang;
			ToLua.PushObject(L, heroJianNengliang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroJianNengliang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroJiaNengliang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroJiaNengliang = equip.HeroJiaNengliang;
			ToLua.PushObject(L, heroJiaNengliang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroJiaNengliang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyHP = equip.ArmyHP;
			ToLua.PushObject(L, armyHP);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyWugong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyWugong = equip.ArmyWugong;
			ToLua.PushObject(L, armyWugong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyWugong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyWufang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyWufang = equip.ArmyWufang;
			ToLua.PushObject(L, armyWufang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyWufang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyFagong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyFagong = equip.ArmyFagong;
			ToLua.PushObject(L, armyFagong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyFagong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ArmyFafang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyFafang = equip.ArmyFafang;
			ToLua.PushObject(L, armyFafang);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyFafang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ExSkillIDs(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			var exSkillIDs = equip.ExSkillIDs;
			// Pushed with PushObject like the attribute getters, so Lua works with the set through
			// its object binding.
			ToLua.PushObject(L, exSkillIDs);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ExSkillIDs on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhuanwuSkillId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			int i = equip.ZhuanwuSkillId;
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhuanwuSkillId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhuanwuSkillLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			short num = equip.ZhuanwuSkillLevel;
			// Widened to double before pushing. A level of 3 arrives as 3.
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhuanwuSkillLevel on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sid(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			// A non-number value raises an error before any assignment, so sid keeps its old
			// value. A fractional value is truncated: 41.8 stores 41.
			equip.sid = (int)LuaDLL.luaL_checknumber(L, 2);
			// An assignment returns nothing to Lua, so zero values are reported.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index sid on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_quality(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			// The fraction is dropped, so 4.7 stores 4. Callers are expected to stay within 0 to
			// 255, the byte range the getter reports.
			equip.quality = (byte)LuaDLL.luaL_checknumber(L, 2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index quality on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroTipo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			// CheckObject validates the value's type before the assignment. A wrong type raises a
			// Lua error and leaves HeroTipo as it was.
			I_AAttr heroTipo = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			// Only after the value has passed the type check is it stored on the receiver.
			equip.HeroTipo = heroTipo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroTipo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroWuli(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroWuli = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroWuli = heroWuli;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWuli on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroZhili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroZhili = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroZhili = heroZhili;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroZhili on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroTongshuai(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroTongshuai = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroTongshuai = heroTongshuai;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroTongshuai on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroHP = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroHP = heroHP;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroWugong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroWugong = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroWugong = heroWugong;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWugong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroWufang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroWufang = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroWufang = heroWufang;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroWufang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroFagong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroFagong = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroFagong = heroFagong;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFagong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroFafang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroFafang = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroFafang = heroFafang;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroFafang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroNu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroNu = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroNu = heroNu;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroNu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroHPHuifu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroHPHuifu = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroHPHuifu = heroHPHuifu;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroHPHuifu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroNenglianghuifu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroNenglianghuifu = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroNenglianghuifu = heroNenglianghuifu;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroNenglianghuifu on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroJianNengliang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroJianNengliang = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroJianNengliang = heroJianNengliang;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroJianNengliang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroJiaNengliang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr heroJiaNengliang = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.HeroJiaNengliang = heroJiaNengliang;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroJiaNengliang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyHP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyHP = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.ArmyHP = armyHP;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyHP on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyWugong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyWugong = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.ArmyWugong = armyWugong;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyWugong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyWufang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyWufang = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.ArmyWufang = armyWufang;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyWufang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyFagong(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyFagong = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.ArmyFagong = armyFagong;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyFagong on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ArmyFafang(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			I_AAttr armyFafang = (I_AAttr)ToLua.CheckObject<I_AAttr>(L, 2);
			equip.ArmyFafang = armyFafang;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ArmyFafang on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ExSkillIDs(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			// A value of any other type fails the CheckObject call, and the existing set is kept.
			var exSkillIDs = (System.Collections.Generic.HashSet<int>)ToLua.CheckObject<System.Collections.Generic.HashSet<int>>(L, 2);
			equip.ExSkillIDs = exSkillIDs;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ExSkillIDs on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhuanwuSkillId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			equip.ZhuanwuSkillId = (int)LuaDLL.luaL_checknumber(L, 2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhuanwuSkillId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhuanwuSkillLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Equip equip = (Equip)obj;
			// The fraction is dropped, so 12.9 stores 12. Values are expected to stay in the short
			// range that the getter reports.
			equip.ZhuanwuSkillLevel = (short)LuaDLL.luaL_checknumber(L, 2);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhuanwuSkillLevel on a nil value");
		}
		return result;
	}
}
