/*
 * Exposes ArmySquareInfo to Lua through tolua. Register builds a Lua class whose New creates an
 * instance and whose named variables each map to one getter and one setter. Each accessor is a
 * static callback that reads the receiving object from Lua stack slot 1 and converts between the
 * Lua value and the field's C# type. It returns the number of results it left on the stack:
 * getters push one value and return 1, and setters read slot 2, store it and return 0. A .NET
 * exception inside any accessor, such as a failed cast or a null receiver, is handed to
 * toluaL_exception so it becomes a Lua error. Register must run on a LuaState before Lua scripts
 * use ArmySquareInfo.
 */
using System;
using LuaInterface;

public class ArmySquareInfoWrap
{
	/// <summary>
	/// Registrations count only between BeginClass and EndClass. Each string is the name Lua code
	/// uses, and it must stay paired with the accessors that touch the matching field.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ArmySquareInfo), typeof(System.Object));
		L.RegFunction("New", new LuaCSFunction(_CreateArmySquareInfo));
		// Lets Lua's tostring() print an instance through ToLua's shared op_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("staticHeroID", new LuaCSFunction(get_staticHeroID), new LuaCSFunction(set_staticHeroID));
		L.RegVar("soldiersCount", new LuaCSFunction(get_soldiersCount), new LuaCSFunction(set_soldiersCount));
		L.RegVar("heroLevel", new LuaCSFunction(get_heroLevel), new LuaCSFunction(set_heroLevel));
		L.RegVar("soldiersLevel", new LuaCSFunction(get_soldiersLevel), new LuaCSFunction(set_soldiersLevel));
		L.RegVar("hjj", new LuaCSFunction(get_hjj), new LuaCSFunction(set_hjj));
		L.RegVar("hxj", new LuaCSFunction(get_hxj), new LuaCSFunction(set_hxj));
		L.RegVar("sklv", new LuaCSFunction(get_sklv), new LuaCSFunction(set_sklv));
		L.RegVar("Equips", new LuaCSFunction(get_Equips), new LuaCSFunction(set_Equips));
		L.RegVar("zs", new LuaCSFunction(get_zs), new LuaCSFunction(set_zs));
		L.RegVar("flag", new LuaCSFunction(get_flag), new LuaCSFunction(set_flag));
		L.RegVar("fid", new LuaCSFunction(get_fid), new LuaCSFunction(set_fid));
		L.RegVar("isNpc", new LuaCSFunction(get_isNpc), new LuaCSFunction(set_isNpc));
		L.RegVar("UserCtrl", new LuaCSFunction(get_UserCtrl), new LuaCSFunction(set_UserCtrl));
		// cd and hp are C# properties rather than fields, but they register the same way, so Lua
		// reads and writes go through their accessors.
		L.RegVar("cd", new LuaCSFunction(get_cd), new LuaCSFunction(set_cd));
		L.RegVar("hp", new LuaCSFunction(get_hp), new LuaCSFunction(set_hp));
		L.EndClass();
	}

	/// <summary>
	/// Static and marked with this attribute so native Lua can call it as a C callback; Mono
	/// ahead-of-time platforms need the attribute to marshal it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateArmySquareInfo(IntPtr L)
	{
		try
		{
			// lua_gettop counts the arguments. New accepts none, so ArmySquareInfo.New() succeeds,
			// while ArmySquareInfo:New() passes the class table as one argument and reaches the
			// error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ArmySquareInfo obj = new ArmySquareInfo();
				// PushObject wraps the new instance as userdata; it is the single result that the
				// return value of 1 reports.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ArmySquareInfo.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua reading obj.staticHeroID lands here with the instance in slot 1; the int goes out
	/// through lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_staticHeroID(IntPtr L)
	{
        // Declared outside the try so the catch block can pass toluaL_exception the fetched
        // object, or null if fetching never finished.
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			// If slot 1 holds nil, obj is null and the field read throws NullReferenceException; a
			// value of another type throws InvalidCastException on this cast. The catch receives
			// both.
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int ret = obj.staticHeroID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index staticHeroID on a nil value");
        }
	}

	/// <summary>
	/// Same pattern as get_staticHeroID: the int field is pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_soldiersCount(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int ret = obj.soldiersCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index soldiersCount on a nil value");
        }
	}

	/// <summary>
	/// Returns heroLevel, which is 1 on a new instance, as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_heroLevel(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int ret = obj.heroLevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index heroLevel on a nil value");
        }
	}

	/// <summary>
	/// Same integer push for soldiersLevel, also 1 on a new instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_soldiersLevel(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int ret = obj.soldiersLevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index soldiersLevel on a nil value");
        }
	}

	/// <summary>
	/// short fields go out through lua_pushnumber as a Lua number (a double); every short fits
	/// exactly, so no value changes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hjj(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			short ret = obj.hjj;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index hjj on a nil value");
        }
	}

	/// <summary>
	/// Same widening push as get_hjj, for hxj.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hxj(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			short ret = obj.hxj;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index hxj on a nil value");
        }
	}

	/// <summary>
	/// The short[] goes out through the ToLua.Push overload for arrays; the field is null on a new
	/// instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sklv(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			short[] ret = obj.sklv;
			ToLua.Push(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index sklv on a nil value");
        }
	}

	/// <summary>
	/// Like get_sklv, for the Equip[] field, which is also null until set.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Equips(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			Equip[] ret = obj.Equips;
			ToLua.Push(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Equips on a nil value");
        }
	}

	/// <summary>
	/// bool fields map to Lua booleans, so Lua sees true or false, not 0 or 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_zs(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			bool ret = obj.zs;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index zs on a nil value");
        }
	}

	/// <summary>
	/// The ToLua.Push overload is chosen at compile time from ArmyFlag's type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_flag(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			ArmyFlag ret = obj.flag;
			ToLua.Push(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index flag on a nil value");
        }
	}

	/// <summary>
	/// The byte fid, 0 on a new instance, is widened and pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fid(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			byte ret = obj.fid;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index fid on a nil value");
        }
	}

	/// <summary>
	/// Boolean getter, same as get_zs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isNpc(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			bool ret = obj.isNpc;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index isNpc on a nil value");
        }
	}

	/// <summary>
	/// Returns UserCtrl, true on a new instance, as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UserCtrl(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			bool ret = obj.UserCtrl;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserCtrl on a nil value");
        }
	}

	/// <summary>
	/// Reads through the cd property; its -1 default reaches Lua as exactly -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cd(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			float ret = obj.cd;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index cd on a nil value");
        }
	}

	/// <summary>
	/// Same as get_cd, for the hp property, whose backing field also starts at -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_hp(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			float ret = obj.hp;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index hp on a nil value");
        }
	}

	/// <summary>
	/// A Lua assignment obj.staticHeroID = v calls this with the instance in slot 1 and v in slot
	/// 2. It returns 0 because it leaves no results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_staticHeroID(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			// luaL_checknumber raises a Lua error unless slot 2 is a number or a numeric string.
			// The cast truncates toward zero, so 7.9 stores 7 and -7.9 stores -7; under C#'s
			// default unchecked rules, values outside the int range convert to an unspecified int.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.staticHeroID = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index staticHeroID on a nil value");
        }
	}

	/// <summary>
	/// Same conversion as set_staticHeroID; a count of 3.5 is stored as 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_soldiersCount(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.soldiersCount = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index soldiersCount on a nil value");
        }
	}

	/// <summary>
	/// Stores the truncated int in heroLevel; nothing here rejects 0 or negative levels.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_heroLevel(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.heroLevel = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index heroLevel on a nil value");
        }
	}

	/// <summary>
	/// Same truncating int conversion, for soldiersLevel.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_soldiersLevel(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.soldiersLevel = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index soldiersLevel on a nil value");
        }
	}

	/// <summary>
	/// Narrowed from double to short: 12.6 stores 12, and numbers outside -32768 to 32767 give an
	/// unspecified short rather than a predictable wrap.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hjj(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			short arg0 = (short)LuaDLL.luaL_checknumber(L, 2);
			obj.hjj = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index hjj on a nil value");
        }
	}

	/// <summary>
	/// Same short conversion as set_hjj.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hxj(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			short arg0 = (short)LuaDLL.luaL_checknumber(L, 2);
			obj.hxj = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index hxj on a nil value");
        }
	}

	/// <summary>
	/// CheckNumberArray&lt;Int16&gt; turns the value in slot 2 into a short[] or raises a Lua
	/// error; the result then replaces the field's reference.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sklv(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			short[] arg0 = ToLua.CheckNumberArray<System.Int16>(L, 2);
			obj.sklv = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index sklv on a nil value");
        }
	}

	/// <summary>
	/// CheckObjectArray&lt;Equip&gt; does the same for Equip[], and the returned array is stored as
	/// it is.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Equips(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			Equip[] arg0 = ToLua.CheckObjectArray<Equip>(L, 2);
			obj.Equips = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Equips on a nil value");
        }
	}

	/// <summary>
	/// luaL_checkboolean raises a Lua error unless slot 2 holds a boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_zs(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.zs = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index zs on a nil value");
        }
	}

	/// <summary>
	/// CheckObject checks slot 2 against typeof(ArmyFlag) before the cast, so a wrong type becomes
	/// a Lua error rather than an invalid cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_flag(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			ArmyFlag arg0 = (ArmyFlag)ToLua.CheckObject(L, 2, typeof(ArmyFlag));
			obj.flag = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index flag on a nil value");
        }
	}

	/// <summary>
	/// Narrowed to byte: 12.9 stores 12, and numbers outside 0 to 255 give an unspecified byte.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fid(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.fid = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index fid on a nil value");
        }
	}

	/// <summary>
	/// Boolean setter with the same check as set_zs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isNpc(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isNpc = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index isNpc on a nil value");
        }
	}

	/// <summary>
	/// Same boolean check as set_zs, for UserCtrl.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UserCtrl(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.UserCtrl = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index UserCtrl on a nil value");
        }
	}

	/// <summary>
	/// Writes through the cd property. The double from Lua is rounded to the nearest float, so 0.1
	/// is stored as about 0.100000001.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_cd(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.cd = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index cd on a nil value");
        }
	}

	/// <summary>
	/// Same float conversion, for hp; ArmySquareStageRecover keeps hp as an int, so moving a value
	/// from here to there needs an explicit cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_hp(IntPtr L)
	{
        object o = null;

		try
		{
            o = ToLua.ToObject(L, 1);
			ArmySquareInfo obj = (ArmySquareInfo)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.hp = arg0;
			return 0;
		}
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index hp on a nil value");
        }
	}
}
