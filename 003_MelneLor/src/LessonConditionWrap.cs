/*
 * Exposes LessonCondition to Lua through the ToLua binding. Register declares a Lua class and
 * binds each Lua name to a static callback in this wrapper. Each callback reads its arguments from
 * the Lua stack, with the instance at index 1 for instance members, calls the matching
 * LessonCondition member, pushes any result and returns how many values it pushed. C# exceptions
 * are caught in every callback and raised as Lua errors through toluaL_exception. Register must
 * run on the LuaState before Lua code uses LessonCondition. The wrapper holds no state of its own;
 * all state lives in LessonCondition instances and its static Single.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

/// <summary>
/// Static glue between Lua and LessonCondition. Every callback has the LuaCSFunction shape: it
/// takes the raw Lua state pointer and returns the count of values it left on the stack as results.
/// </summary>
public class LessonConditionWrap
{
	/// <summary>
	/// Builds the Lua-side class table for LessonCondition. Each RegFunction maps a Lua method name
	/// to a callback below, and each RegVar maps a field name to its getter and setter pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class definition with System.Object given as the base type. Every RegFunction
		// and RegVar call must come between this call and EndClass to land in this class.
		L.BeginClass(typeof(LessonCondition), typeof(System.Object));
		L.RegFunction("IsGKPass", IsGKPass);
		L.RegFunction("GKBaoXiang", GKBaoXiang);
		L.RegFunction("checkPaiZu", checkPaiZu);
		L.RegFunction("HasHero", HasHero);
		L.RegFunction("HasHeroNum", HasHeroNum);
		L.RegFunction("HasSp", HasSp);
		L.RegFunction("checkWJZhenPos", checkWJZhenPos);
		L.RegFunction("HasRandomEvt", HasRandomEvt);
		L.RegFunction("HasShouCiReward", HasShouCiReward);
		L.RegFunction("ForeachPly", ForeachPly);
		L.RegFunction("checkWJHuHuan", checkWJHuHuan);
		L.RegFunction("HasEquips", HasEquips);
		L.RegFunction("checkDragWJKaZu", checkDragWJKaZu);
		L.RegFunction("SetState", SetState);
		L.RegFunction("clear", clear);
		L.RegFunction("InitData", InitData);
		// Lua constructs instances with LessonCondition.New(), which goes to
		// _CreateLessonCondition rather than to a method of the same name.
		L.RegFunction("New", _CreateLessonCondition);
		// Binds the __tostring metamethod, so tostring(obj) in Lua yields the C# ToString text of
		// the wrapped object.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Reading obj.oldCharLvl in Lua calls the first delegate, and assigning obj.oldCharLvl = x
		// calls the second.
		L.RegVar("oldCharLvl", get_oldCharLvl, set_oldCharLvl);
		L.RegVar("FightIsEnd", get_FightIsEnd, set_FightIsEnd);
		L.RegVar("IsLongPressUp", get_IsLongPressUp, set_IsLongPressUp);
		L.RegVar("LongPressBtnName", get_LongPressBtnName, set_LongPressBtnName);
		L.RegVar("guanQiaID", get_guanQiaID, set_guanQiaID);
		L.RegVar("CurrentWinMission", get_CurrentWinMission, set_CurrentWinMission);
		L.RegVar("locPaiZu", get_locPaiZu, set_locPaiZu);
		L.RegVar("GK_State", get_GK_State, set_GK_State);
		L.RegVar("GK_Type", get_GK_Type, set_GK_Type);
		L.RegVar("win", get_win, set_win);
		L.RegVar("curWnd", get_curWnd, set_curWnd);
		L.RegVar("sid", get_sid, set_sid);
		L.RegVar("ply", get_ply, set_ply);
		L.RegVar("gkCityBoxs", get_gkCityBoxs, set_gkCityBoxs);
		L.RegVar("GKBoxsANamesC", get_GKBoxsANamesC, set_GKBoxsANamesC);
		L.RegVar("GKBoxsANamesN", get_GKBoxsANamesN, set_GKBoxsANamesN);
		L.RegVar("GKBoxsANamesH", get_GKBoxsANamesH, set_GKBoxsANamesH);
		L.RegVar("Probie", get_Probie, set_Probie);
		L.RegVar("OpenCloud", get_OpenCloud, set_OpenCloud);
		L.RegVar("isShowBuyHero", get_isShowBuyHero, set_isShowBuyHero);
		L.RegVar("curLi", get_curLi, set_curLi);
		L.RegVar("state", get_state, set_state);
		L.RegVar("isHaveWuJu", get_isHaveWuJu, set_isHaveWuJu);
		L.RegVar("openCoud", get_openCoud, set_openCoud);
		L.RegVar("isZhaoMu", get_isZhaoMu, set_isZhaoMu);
		L.RegVar("m_duringTime", get_m_duringTime, set_m_duringTime);
		L.RegVar("m_checkFinishTime", get_m_checkFinishTime, set_m_checkFinishTime);
		L.RegVar("attackList", get_attackList, set_attackList);
		L.RegVar("defendList", get_defendList, set_defendList);
		L.RegVar("buzhenList", get_buzhenList, set_buzhenList);
		// These entries pass null as the setter, so this binding gives Lua read access to them but
		// no assignment.
		L.RegVar("charLvl", get_charLvl, null);
		L.RegVar("performance", get_performance, null);
		L.RegVar("Cloud", get_Cloud, null);
		L.RegVar("GKMax", get_GKMax, null);
		L.RegVar("TopLi", get_TopLi, set_TopLi);
		// Single is read through a getter that ignores any instance, so Lua can use it as
		// LessonCondition.Single.
		L.RegVar("Single", get_Single, null);
		// Closes the class; registrations made after this point would not belong to
		// LessonCondition.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT builds such as IL2CPP hand this static method to native Lua as a
	/// callback; the same attribute appears on every callback for that reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLessonCondition(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed, because the stack holds only
			// the call's arguments at entry.
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is accepted. LessonCondition.New() builds an instance,
			// while LessonCondition.New(1) goes to the error branch.
			if (count == 0)
			{
				LessonCondition obj = new LessonCondition();
				// Pushes the new instance as userdata, and returning 1 tells Lua that one result
				// was produced.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message, and its return value is
				// passed back to keep the callback's int contract.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LessonCondition.New");
			}
		}
		catch(Exception e)
		{
			// Turns any C# exception, including one from the constructor, into a Lua error instead
			// of letting it escape into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsGKPass(IntPtr L)
	{
		try
		{
			// Requires exactly two stack values: the instance and one number. obj:IsGKPass(3)
			// supplies both, but obj.IsGKPass(3) supplies only one value and fails this check.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject raises a Lua error unless index 1 holds a LessonCondition, so a wrong
			// self value stops the call before IsGKPass runs.
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// luaL_checknumber returns a double, and the cast truncates toward zero: 3.9 becomes 3
			// and -1.5 becomes -1. A numeric string such as "12" is also accepted by standard Lua
			// number checking.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsGKPass(arg0);
			// The bool result reaches Lua as true or false.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GKBaoXiang(IntPtr L)
	{
		try
		{
			// Three values are required: the instance plus two strings, read from indexes 2 and 3
			// in that order.
			ToLua.CheckArgsCount(L, 3);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			// The result type ELMSkip is pushed with the general ToLua.Push overload instead of a
			// primitive push.
			ELMSkip o = obj.GKBaoXiang(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int checkPaiZu(IntPtr L)
	{
		try
		{
			// Same shape as IsGKPass: the instance plus one number, truncated to int before
			// checkPaiZu is called.
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.checkPaiZu(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasHero(IntPtr L)
	{
		try
		{
			// Passing a fractional id such as 10.7 reaches HasHero as 10 because of the int cast
			// below.
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.HasHero(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasHeroNum(IntPtr L)
	{
		try
		{
			// A count of 1 means only the instance is passed; any extra argument makes the call
			// fail.
			ToLua.CheckArgsCount(L, 1);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			int o = obj.HasHeroNum();
			// The int count is pushed with lua_pushinteger, so Lua receives an integer value.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasSp(IntPtr L)
	{
		try
		{
			// Two numeric arguments follow the instance, and each is truncated separately:
			// HasSp(2.5, 7.9) calls HasSp(2, 7).
			ToLua.CheckArgsCount(L, 3);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			bool o = obj.HasSp(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int checkWJZhenPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// The second argument must be a LessonInfo userdata; a Lua table or number raises an
			// error from CheckObject.
			LessonInfo arg0 = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 2);
			bool o = obj.checkWJZhenPos(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasRandomEvt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// The single string argument at index 2 is passed unchanged to HasRandomEvt.
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.HasRandomEvt(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasShouCiReward(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// Reads the string key at index 2 and returns the method's bool to Lua.
			string arg0 = ToLua.CheckString(L, 2);
			bool o = obj.HasShouCiReward(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ForeachPly(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// ForeachPly returns nothing, so the callback pushes nothing and returns 0, and the
			// Lua call yields no values.
			obj.ForeachPly();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int checkWJHuHuan(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// Takes a LessonInfo userdata in the same way as checkWJZhenPos and returns a bool.
			LessonInfo arg0 = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 2);
			bool o = obj.checkWJHuHuan(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasEquips(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// The int result is pushed as a Lua integer; only the instance is read from the stack.
			int o = obj.HasEquips();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int checkDragWJKaZu(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			LessonInfo arg0 = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 2);
			// The ELMSkip_Lvl result is pushed through ToLua.Push, in the same way as GKBaoXiang's
			// result.
			ELMSkip_Lvl o = obj.checkDragWJKaZu(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetState(IntPtr L)
	{
		try
		{
			// Three values: the instance, a LessonInfo at index 2 and the state at index 3. Their
			// order must match the SetState(LessonInfo, ELM_State) parameters.
			ToLua.CheckArgsCount(L, 3);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			LessonInfo arg0 = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 2);
			// The non-generic CheckObject checks the value against typeof(ELM_State) and returns
			// object, so an explicit cast back to the enum type is needed.
			ELM_State arg1 = (ELM_State)ToLua.CheckObject(L, 3, typeof(ELM_State));
			obj.SetState(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int clear(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// clear takes no arguments beyond the instance and returns nothing, so 0 results are
			// reported.
			obj.clear();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonCondition obj = (LessonCondition)ToLua.CheckObject<LessonCondition>(L, 1);
			// InitData is bound like clear: instance only, no return values.
			obj.InitData();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_oldCharLvl(IntPtr L)
	{
		// Declared outside the try so the catch block can see what was read from index 1 and
		// choose the error message from it.
		object o = null;

		try
		{
			// ToObject does no type check, unlike CheckObject. A nil self gives null, so the field
			// read below throws, and a value of another type makes the cast throw.
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			int ret = obj.oldCharLvl;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// Passing o and this message lets toluaL_exception report a nil-index error when o is
			// null, instead of a bare exception text. Every getter and setter below uses the same
			// pattern with its own field name.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index oldCharLvl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FightIsEnd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The bool field reaches Lua as a boolean.
			bool ret = obj.FightIsEnd;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightIsEnd on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLongPressUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// IsLongPressUp is an int field, so it is pushed as a Lua integer, not as a boolean.
			int ret = obj.IsLongPressUp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLongPressUp on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LongPressBtnName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// String fields are pushed with lua_pushstring and arrive in Lua as Lua strings.
			string ret = obj.LongPressBtnName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LongPressBtnName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_guanQiaID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The int guanQiaID is pushed as a Lua integer.
			int ret = obj.guanQiaID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index guanQiaID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurrentWinMission(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			int ret = obj.CurrentWinMission;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurrentWinMission on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_locPaiZu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// locPaiZu is passed to Lua as a string in the same way as LongPressBtnName.
			string ret = obj.locPaiZu;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index locPaiZu on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GK_State(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// GK_State is an ELMGK_State value, so it goes through ToLua.Push rather than a
			// primitive push.
			ELMGK_State ret = obj.GK_State;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GK_State on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GK_Type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// GK_Type is a plain int here, unlike GK_State.
			int ret = obj.GK_Type;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GK_Type on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_win(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			int ret = obj.win;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index win on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_curWnd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			string ret = obj.curWnd;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index curWnd on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// A uint pushed with lua_pushnumber becomes a double, and every uint fits exactly:
			// 4294967295 reads back in Lua as 4294967295.
			uint ret = obj.sid;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sid on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ply(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// ply is held as a string and pushed as one.
			string ret = obj.ply;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ply on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gkCityBoxs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// gkCityBoxs is returned as a single string, in the same way as the three GKBoxsANames
			// fields that follow.
			string ret = obj.gkCityBoxs;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gkCityBoxs on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GKBoxsANamesC(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			string ret = obj.GKBoxsANamesC;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKBoxsANamesC on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GKBoxsANamesN(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			string ret = obj.GKBoxsANamesN;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKBoxsANamesN on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GKBoxsANamesH(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			string ret = obj.GKBoxsANamesH;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKBoxsANamesH on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Probie(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Probie is a string field pushed directly.
			string ret = obj.Probie;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Probie on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OpenCloud(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// OpenCloud is a string, while the similarly named openCoud further down is an int;
			// the two are separate fields.
			string ret = obj.OpenCloud;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OpenCloud on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isShowBuyHero(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// isShowBuyHero is a bool pushed as a Lua boolean.
			bool ret = obj.isShowBuyHero;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isShowBuyHero on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_curLi(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// curLi is a LessonInfo object, so PushObject hands it to Lua as userdata that keeps
			// the LessonInfo type.
			LessonInfo ret = obj.curLi;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index curLi on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The ELM_State enum is pushed with ToLua.Push, matching the type that set_state and
			// SetState check for.
			ELM_State ret = obj.state;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index state on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isHaveWuJu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			bool ret = obj.isHaveWuJu;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isHaveWuJu on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_openCoud(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// openCoud is an int and is pushed as an integer.
			int ret = obj.openCoud;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index openCoud on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isZhaoMu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			bool ret = obj.isZhaoMu;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isZhaoMu on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_duringTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The float is widened to a double when pushed, so 0.1f appears in Lua as about
			// 0.100000001490116 and not as 0.1.
			float ret = obj.m_duringTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_duringTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_checkFinishTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Same float-to-double widening as m_duringTime.
			float ret = obj.m_checkFinishTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_checkFinishTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_attackList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			List<string> ret = obj.attackList;
			// The List<string> is pushed with PushSealed, which uses the metatable registered for
			// its static type.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attackList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defendList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			List<string> ret = obj.defendList;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defendList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buzhenList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// buzhenList holds ints and is pushed as a List<int> userdata, not as a Lua table.
			List<int> ret = obj.buzhenList;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index buzhenList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_charLvl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// charLvl has only this getter registered, so Lua reads it but cannot assign it.
			int ret = obj.charLvl;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index charLvl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_performance(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// performance is read-only from Lua; only this getter is bound.
			int ret = obj.performance;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index performance on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Cloud(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Cloud is another getter-only int.
			int ret = obj.Cloud;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Cloud on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GKMax(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// GKMax is getter-only as well.
			int ret = obj.GKMax;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKMax on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TopLi(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// TopLi is pushed as LessonInfo userdata, like curLi.
			LessonInfo ret = obj.TopLi;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TopLi on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Single(IntPtr L)
	{
		try
		{
			// Reads the static LessonCondition.Single and touches no stack argument, so it needs
			// no instance or nil-index message.
			ToLua.PushObject(L, LessonCondition.Single);
			return 1;
		}
		catch(Exception e)
		{
			// Unlike the instance getters, no object or message is passed, because there is no
			// self value to report as nil.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_oldCharLvl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The assigned number is truncated to int: obj.oldCharLvl = 12.8 stores 12. A
			// non-number raises a Lua error.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.oldCharLvl = arg0;
			// Setters push nothing and return 0, because a Lua assignment expects no results.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index oldCharLvl on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FightIsEnd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Reads the assigned value at index 2 as a boolean for the bool field.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.FightIsEnd = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FightIsEnd on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsLongPressUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// IsLongPressUp takes a number, not a boolean, and the number is truncated to int.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.IsLongPressUp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLongPressUp on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LongPressBtnName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The string at index 2 is read with CheckString and stored as the button name.
			string arg0 = ToLua.CheckString(L, 2);
			obj.LongPressBtnName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index LongPressBtnName on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_guanQiaID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Truncation applies here as well: 5.5 stores 5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.guanQiaID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index guanQiaID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CurrentWinMission(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Stores the truncated int in CurrentWinMission.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CurrentWinMission = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CurrentWinMission on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_locPaiZu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Replaces locPaiZu with the string given at index 2.
			string arg0 = ToLua.CheckString(L, 2);
			obj.locPaiZu = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index locPaiZu on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GK_State(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The value must match typeof(ELMGK_State), so a plain Lua number is not taken as this
			// enum through this check.
			ELMGK_State arg0 = (ELMGK_State)ToLua.CheckObject(L, 2, typeof(ELMGK_State));
			obj.GK_State = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GK_State on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GK_Type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// GK_Type takes a plain number, truncated to int.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.GK_Type = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GK_Type on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_win(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// win is stored as an int after truncation: 1.9 stores 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.win = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index win on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_curWnd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Stores the string at index 2 into curWnd.
			string arg0 = ToLua.CheckString(L, 2);
			obj.curWnd = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index curWnd on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The double is cast to uint, which drops the fractional part: 42.7 stores 42.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.sid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sid on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ply(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Stores the string at index 2 into ply.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ply = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ply on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gkCityBoxs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Replaces the whole gkCityBoxs string in one assignment.
			string arg0 = ToLua.CheckString(L, 2);
			obj.gkCityBoxs = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gkCityBoxs on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GKBoxsANamesC(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Same string assignment as gkCityBoxs, for GKBoxsANamesC.
			string arg0 = ToLua.CheckString(L, 2);
			obj.GKBoxsANamesC = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKBoxsANamesC on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GKBoxsANamesN(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Same string assignment, for GKBoxsANamesN.
			string arg0 = ToLua.CheckString(L, 2);
			obj.GKBoxsANamesN = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKBoxsANamesN on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GKBoxsANamesH(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Same string assignment, for GKBoxsANamesH.
			string arg0 = ToLua.CheckString(L, 2);
			obj.GKBoxsANamesH = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GKBoxsANamesH on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Probie(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Stores the string at index 2 into Probie.
			string arg0 = ToLua.CheckString(L, 2);
			obj.Probie = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Probie on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OpenCloud(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Writes the string field OpenCloud, not the int field openCoud.
			string arg0 = ToLua.CheckString(L, 2);
			obj.OpenCloud = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index OpenCloud on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isShowBuyHero(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Reads a boolean for isShowBuyHero.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isShowBuyHero = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isShowBuyHero on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_curLi(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The assigned value must be a LessonInfo userdata for CheckObject to accept it.
			LessonInfo arg0 = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 2);
			obj.curLi = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index curLi on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Checks the assigned value against typeof(ELM_State) and casts it, as SetState does
			// for its third argument.
			ELM_State arg0 = (ELM_State)ToLua.CheckObject(L, 2, typeof(ELM_State));
			obj.state = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index state on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isHaveWuJu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Reads a boolean for isHaveWuJu.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isHaveWuJu = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isHaveWuJu on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_openCoud(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// openCoud takes a number and stores it truncated to int.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.openCoud = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index openCoud on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isZhaoMu(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Reads a boolean for isZhaoMu.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isZhaoMu = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index isZhaoMu on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_duringTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// The double is narrowed to float, so 0.1 is stored as the nearest float and reads
			// back through the getter as about 0.100000001490116.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_duringTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_duringTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_checkFinishTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Same double-to-float narrowing as m_duringTime.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.m_checkFinishTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_checkFinishTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_attackList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Requires a userdata of type List<string>; a Lua table is not converted into a list
			// by this check. The stored reference is what get_attackList later returns.
			List<string> arg0 = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			obj.attackList = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index attackList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defendList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Same as attackList: only a List<string> userdata is accepted.
			List<string> arg0 = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			obj.defendList = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index defendList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_buzhenList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Requires a List<int> userdata; a List<string> is rejected by the type check.
			List<int> arg0 = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			obj.buzhenList = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index buzhenList on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TopLi(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LessonCondition obj = (LessonCondition)o;
			// Replaces TopLi with the LessonInfo userdata given at index 2.
			LessonInfo arg0 = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 2);
			obj.TopLi = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TopLi on a nil value");
		}
	}
}
