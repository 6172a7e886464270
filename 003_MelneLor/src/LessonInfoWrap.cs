/*
 * Exposes LessonInfo to Lua scripts through ToLua. Register must run on a LuaState before any
 * script uses the type. It declares a Lua class for LessonInfo and binds each Lua-visible name to
 * one of the static callbacks below. Each callback reads its arguments from the Lua stack, with
 * the LessonInfo instance at index 1, calls the matching C# member, pushes the results and returns
 * how many values it pushed. Exceptions are caught and handed to toluaL_exception, which turns
 * them into Lua errors. Twenty-eight fields are read-only to Lua, and ten more also have a setter
 * that writes the value at index 2 back into the object.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds no state of its own: every callback works only on the Lua stack it is given and on the
/// LessonInfo object it finds there, so callbacks can be called in any order and any number of
/// times.
/// </summary>
public class LessonInfoWrap
{
	/// <summary>
	/// Each RegFunction and RegVar call between BeginClass and EndClass attaches a name to the
	/// LessonInfo class table. Passing typeof(object) as the base gives LessonInfo no Lua base
	/// class other than object.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Methods are registered for colon-call syntax (info:loopNum()), which puts the instance
		// at stack index 1. That is why every argument count checked below includes self.
		L.BeginClass(typeof(LessonInfo), typeof(object));
		L.RegFunction("loopNum", new LuaCSFunction(LessonInfoWrap.loopNum));
		L.RegFunction("GetDuiHuaID", new LuaCSFunction(LessonInfoWrap.GetDuiHuaID));
		L.RegFunction("GetDuiHuaTypeID", new LuaCSFunction(LessonInfoWrap.GetDuiHuaTypeID));
		L.RegFunction("GetEnterStateID", new LuaCSFunction(LessonInfoWrap.GetEnterStateID));
		L.RegFunction("GetHuanZhenID", new LuaCSFunction(LessonInfoWrap.GetHuanZhenID));
		L.RegFunction("GetPerDesc2", new LuaCSFunction(LessonInfoWrap.GetPerDesc2));
		L.RegFunction("GetPerDesc3", new LuaCSFunction(LessonInfoWrap.GetPerDesc3));
		L.RegFunction("GetPerDListCount", new LuaCSFunction(LessonInfoWrap.GetPerDListCount));
		L.RegFunction("GetAddHeroCount", new LuaCSFunction(LessonInfoWrap.GetAddHeroCount));
		L.RegFunction("GetAddHeroID", new LuaCSFunction(LessonInfoWrap.GetAddHeroID));
		L.RegFunction("GetAddPaiZuCount", new LuaCSFunction(LessonInfoWrap.GetAddPaiZuCount));
		L.RegFunction("GetAddPaiZuID", new LuaCSFunction(LessonInfoWrap.GetAddPaiZuID));
		L.RegFunction("GetTypeCount", new LuaCSFunction(LessonInfoWrap.GetTypeCount));
		L.RegFunction("GetTypeDesc2", new LuaCSFunction(LessonInfoWrap.GetTypeDesc2));
		L.RegFunction("GetTypeDesc3", new LuaCSFunction(LessonInfoWrap.GetTypeDesc3));
		L.RegFunction("GetTypePerListInfo", new LuaCSFunction(LessonInfoWrap.GetTypePerListInfo));
		L.RegFunction("GetTypePerListCount", new LuaCSFunction(LessonInfoWrap.GetTypePerListCount));
		L.RegFunction("GetTypePerListStr", new LuaCSFunction(LessonInfoWrap.GetTypePerListStr));
		L.RegFunction("GetDragWJKaZu", new LuaCSFunction(LessonInfoWrap.GetDragWJKaZu));
		L.RegFunction("GetAConDesc2", new LuaCSFunction(LessonInfoWrap.GetAConDesc2));
		L.RegFunction("GetAConDesc3", new LuaCSFunction(LessonInfoWrap.GetAConDesc3));
		L.RegFunction("GetSkipID", new LuaCSFunction(LessonInfoWrap.GetSkipID));
		L.RegFunction("GetLM_Skip", new LuaCSFunction(LessonInfoWrap.GetLM_Skip));
		L.RegFunction("GetWJHuHuan", new LuaCSFunction(LessonInfoWrap.GetWJHuHuan));
		L.RegFunction("IsStopFight", new LuaCSFunction(LessonInfoWrap.IsStopFight));
		L.RegFunction("GetPropInfo", new LuaCSFunction(LessonInfoWrap.GetPropInfo));
		// Mapping New to the constructor wrapper means Lua builds instances with
		// LessonInfo.New(reader, id). __tostring reuses ToLua's generic conversion instead of a
		// LessonInfo-specific one.
		L.RegFunction("New", new LuaCSFunction(LessonInfoWrap._CreateLessonInfo));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// A null third argument registers no setter, so ID through IsHuiFu can be read from Lua
		// but not assigned.
		L.RegVar("ID", new LuaCSFunction(LessonInfoWrap.get_ID), null);
		L.RegVar("SubID", new LuaCSFunction(LessonInfoWrap.get_SubID), null);
		L.RegVar("LastZhiyinID", new LuaCSFunction(LessonInfoWrap.get_LastZhiyinID), null);
		L.RegVar("NextZhiyinID", new LuaCSFunction(LessonInfoWrap.get_NextZhiyinID), null);
		L.RegVar("HuifuZhiyinID", new LuaCSFunction(LessonInfoWrap.get_HuifuZhiyinID), null);
		L.RegVar("EventTrigger1", new LuaCSFunction(LessonInfoWrap.get_EventTrigger1), null);
		L.RegVar("EventTrigger2", new LuaCSFunction(LessonInfoWrap.get_EventTrigger2), null);
		L.RegVar("EventTrigger3", new LuaCSFunction(LessonInfoWrap.get_EventTrigger3), null);
		L.RegVar("SubEventTrigger1", new LuaCSFunction(LessonInfoWrap.get_SubEventTrigger1), null);
		L.RegVar("SubEventTrigger2", new LuaCSFunction(LessonInfoWrap.get_SubEventTrigger2), null);
		L.RegVar("SubEventTrigger3", new LuaCSFunction(LessonInfoWrap.get_SubEventTrigger3), null);
		L.RegVar("IsQiangzhi", new LuaCSFunction(LessonInfoWrap.get_IsQiangzhi), null);
		L.RegVar("Operation", new LuaCSFunction(LessonInfoWrap.get_Operation), null);
		L.RegVar("Operation2nd", new LuaCSFunction(LessonInfoWrap.get_Operation2nd), null);
		L.RegVar("Operation3rd", new LuaCSFunction(LessonInfoWrap.get_Operation3rd), null);
		L.RegVar("ShoushiType", new LuaCSFunction(LessonInfoWrap.get_ShoushiType), null);
		L.RegVar("ShoushiX", new LuaCSFunction(LessonInfoWrap.get_ShoushiX), null);
		L.RegVar("ShoushiY", new LuaCSFunction(LessonInfoWrap.get_ShoushiY), null);
		L.RegVar("TipsType", new LuaCSFunction(LessonInfoWrap.get_TipsType), null);
		L.RegVar("TipsNote", new LuaCSFunction(LessonInfoWrap.get_TipsNote), null);
		L.RegVar("TipsX", new LuaCSFunction(LessonInfoWrap.get_TipsX), null);
		L.RegVar("TipsY", new LuaCSFunction(LessonInfoWrap.get_TipsY), null);
		L.RegVar("TipAnchor", new LuaCSFunction(LessonInfoWrap.get_TipAnchor), null);
		L.RegVar("MusicTishi", new LuaCSFunction(LessonInfoWrap.get_MusicTishi), null);
		L.RegVar("AddCondition", new LuaCSFunction(LessonInfoWrap.get_AddCondition), null);
		L.RegVar("Performance", new LuaCSFunction(LessonInfoWrap.get_Performance), null);
		L.RegVar("Props", new LuaCSFunction(LessonInfoWrap.get_Props), null);
		L.RegVar("IsHuiFu", new LuaCSFunction(LessonInfoWrap.get_IsHuiFu), null);
		// From here on a getter and a setter are both registered, so Lua can assign these ten
		// members directly, for example info.dontWait = 1.5.
		L.RegVar("dontWait", new LuaCSFunction(LessonInfoWrap.get_dontWait), new LuaCSFunction(LessonInfoWrap.set_dontWait));
		L.RegVar("skips", new LuaCSFunction(LessonInfoWrap.get_skips), new LuaCSFunction(LessonInfoWrap.set_skips));
		L.RegVar("PropsDict", new LuaCSFunction(LessonInfoWrap.get_PropsDict), new LuaCSFunction(LessonInfoWrap.set_PropsDict));
		L.RegVar("huiFuType", new LuaCSFunction(LessonInfoWrap.get_huiFuType), new LuaCSFunction(LessonInfoWrap.set_huiFuType));
		L.RegVar("finishType", new LuaCSFunction(LessonInfoWrap.get_finishType), new LuaCSFunction(LessonInfoWrap.set_finishType));
		L.RegVar("m_huiFuGK", new LuaCSFunction(LessonInfoWrap.get_m_huiFuGK), new LuaCSFunction(LessonInfoWrap.set_m_huiFuGK));
		L.RegVar("m_huiFuTemp", new LuaCSFunction(LessonInfoWrap.get_m_huiFuTemp), new LuaCSFunction(LessonInfoWrap.set_m_huiFuTemp));
		L.RegVar("finishDesc", new LuaCSFunction(LessonInfoWrap.get_finishDesc), new LuaCSFunction(LessonInfoWrap.set_finishDesc));
		L.RegVar("perList", new LuaCSFunction(LessonInfoWrap.get_perList), new LuaCSFunction(LessonInfoWrap.set_perList));
		L.RegVar("aConList", new LuaCSFunction(LessonInfoWrap.get_aConList), new LuaCSFunction(LessonInfoWrap.set_aConList));
		L.EndClass();
	}

	/// <summary>
	/// Constructor bridge: it accepts exactly two arguments, a reader object at index 1 and a
	/// numeric id at index 2, and pushes the new LessonInfo as its single result. Any other count,
	/// including zero or three, raises the "invalid arguments to ctor method" error. There is no
	/// fallback constructor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLessonInfo(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				// CheckObject verifies that index 1 holds an ITabReader and raises an error
				// otherwise, so a wrong first argument never reaches the LessonInfo constructor.
				ITabReader tabReader = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
				// luaL_checknumber returns a double, and the int cast truncates toward zero. An id
				// of 12.8 becomes 12 and -3.5 becomes -3.
				int id = (int)LuaDLL.luaL_checknumber(L, 2);
				LessonInfo obj = new LessonInfo(tabReader, id);
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LessonInfo.New");
			}
		}
		catch (Exception e)
		{
			// The return value of toluaL_exception is passed back as the callback's result, so the
			// C# exception surfaces in Lua as an error and does not cross into native code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Calls LessonInfo.loopNum on the instance at index 1 and returns its int as one Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int loopNum(IntPtr L)
	{
		int result;
		try
		{
			// The count of 1 is self alone, so info:loopNum() is the only accepted form. Passing
			// any extra argument raises an error before loopNum runs.
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int i = lessonInfo.loopNum();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Unlike most ID-style members here, GetDuiHuaID returns a string, so Lua receives a string
	/// and must not treat it as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDuiHuaID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			string s = lessonInfo.GetDuiHuaID();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. The int result is pushed with lua_pushinteger, so Lua gets an
	/// integer and not a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDuiHuaTypeID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int i = lessonInfo.GetDuiHuaTypeID();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. It forwards to GetEnterStateID and pushes the int result as one
	/// Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnterStateID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int i = lessonInfo.GetEnterStateID();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. It forwards to GetHuanZhenID and pushes the int result as one Lua
	/// integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHuanZhenID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int i = lessonInfo.GetHuanZhenID();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self and an ELMPer_Type value at index 2. CheckObject with the enum type raises an
	/// error when the argument is not that enum, and the catch block turns that error into a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPerDesc2(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			string s = lessonInfo.GetPerDesc2(type);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same argument shape as GetPerDesc2, with self and an ELMPer_Type, but it forwards to
	/// GetPerDesc3. Both push a single string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPerDesc3(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			string s = lessonInfo.GetPerDesc3(type);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Expects three arguments but reads only self and the ELMPer_Type. The third slot stands in
	/// for the C# out parameter, so Lua calls it as info:GetPerDListCount(t, nil). It returns two
	/// values: the int count and the string array that was written to the out parameter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPerDListCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			// array starts as null and is overwritten by the out parameter, so ToLua.Push sends
			// whatever GetPerDListCount assigned to it.
			string[] array = null;
			int i = lessonInfo.GetPerDListCount(type, out array);
			LuaDLL.lua_pushinteger(L, i);
			ToLua.Push(L, array);
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. It forwards to GetAddHeroCount and pushes the int result as one
	/// Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAddHeroCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int i = lessonInfo.GetAddHeroCount();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Four arguments are counted: self, a numeric index, and two placeholder slots for the out
	/// ints, which are never read. Lua receives three integers in order: the return value, then
	/// num, then num2. For example, local id, a, b = info:GetAddHeroID(i, nil, nil).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAddHeroID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			// The index arrives as a Lua number and is truncated to int, so 2.9 is passed as 2.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			int num;
			int num2;
			int i = lessonInfo.GetAddHeroID(index, out num, out num2);
			LuaDLL.lua_pushinteger(L, i);
			LuaDLL.lua_pushinteger(L, num);
			LuaDLL.lua_pushinteger(L, num2);
			result = 3;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. It forwards to GetAddPaiZuCount and pushes the int result as one
	/// Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAddPaiZuCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int i = lessonInfo.GetAddPaiZuCount();
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Three arguments are counted: self, a numeric index, and one placeholder for the out int. Lua
	/// gets two integers: the return value first, then the out value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAddPaiZuID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			int num;
			int i = lessonInfo.GetAddPaiZuID(index, out num);
			LuaDLL.lua_pushinteger(L, i);
			LuaDLL.lua_pushinteger(L, num);
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self and an ELMPer_Type and returns the int count for that type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTypeCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			int i = lessonInfo.GetTypeCount(type);
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Four arguments are counted: self, an ELMPer_Type, a numeric index, and a placeholder for the
	/// out string. It returns two values, the int result first and then the string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTypeDesc2(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			string v;
			int i = lessonInfo.GetTypeDesc2(type, index, out v);
			LuaDLL.lua_pushinteger(L, i);
			LuaDLL.lua_pushstring(L, v);
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape and return order as GetTypeDesc2 (int, then string), but it forwards to
	/// GetTypeDesc3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTypeDesc3(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			string v;
			int i = lessonInfo.GetTypeDesc3(type, index, out v);
			LuaDLL.lua_pushinteger(L, i);
			LuaDLL.lua_pushstring(L, v);
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// All three arguments are read: self, an ELMPer_Type and a truncated index. The
	/// List&lt;string&gt; is pushed as a C# List object through PushSealed; no Lua table is built
	/// at this point.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTypePerListInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			List<string> typePerListInfo = lessonInfo.GetTypePerListInfo(type, index);
			ToLua.PushSealed<List<string>>(L, typePerListInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes the same three arguments as GetTypePerListInfo and returns only the int count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTypePerListCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			int typePerListCount = lessonInfo.GetTypePerListCount(type, index);
			LuaDLL.lua_pushinteger(L, typePerListCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// All four arguments are read: self, an ELMPer_Type, an index and a cid. Both numbers pass
	/// through luaL_checknumber and are truncated to int. It returns one string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTypePerListStr(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMPer_Type type = (ELMPer_Type)ToLua.CheckObject(L, 2, typeof(ELMPer_Type));
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			int cid = (int)LuaDLL.luaL_checknumber(L, 4);
			string typePerListStr = lessonInfo.GetTypePerListStr(type, index, cid);
			LuaDLL.lua_pushstring(L, typePerListStr);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. It forwards to GetDragWJKaZu and pushes the int result as one Lua
	/// integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDragWJKaZu(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int dragWJKaZu = lessonInfo.GetDragWJKaZu();
			LuaDLL.lua_pushinteger(L, dragWJKaZu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes an ELMACon_Type at index 2, a different enum from the ELMPer_Type used by the
	/// performance methods. Passing an ELMPer_Type here fails the type check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAConDesc2(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMACon_Type type = (ELMACon_Type)ToLua.CheckObject(L, 2, typeof(ELMACon_Type));
			string s = lessonInfo.GetAConDesc2(type);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same argument shape as GetAConDesc2 (self and an ELMACon_Type), but it forwards to
	/// GetAConDesc3 and pushes one string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAConDesc3(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMACon_Type type = (ELMACon_Type)ToLua.CheckObject(L, 2, typeof(ELMACon_Type));
			string s = lessonInfo.GetAConDesc3(type);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The C# method returns void, so only its two out ints are pushed. Four arguments are counted:
	/// self, an ELMSkip_Type, and two placeholders for the outs. Lua receives two integers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkipID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMSkip_Type type = (ELMSkip_Type)ToLua.CheckObject(L, 2, typeof(ELMSkip_Type));
			int num;
			int num2;
			lessonInfo.GetSkipID(type, out num, out num2);
			LuaDLL.lua_pushinteger(L, num);
			LuaDLL.lua_pushinteger(L, num2);
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes self and an ELMSkip_Type and pushes the returned LM_Skip through PushObject as a
	/// single C# object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLM_Skip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMSkip_Type type = (ELMSkip_Type)ToLua.CheckObject(L, 2, typeof(ELMSkip_Type));
			LM_Skip lM_Skip = lessonInfo.GetLM_Skip(type);
			ToLua.PushObject(L, lM_Skip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Three arguments are counted but only self is read. The other two slots are placeholders for
	/// the out ints, so Lua calls it as info:GetWJHuHuan(nil, nil) and receives two integers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWJHuHuan(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			int num;
			int num2;
			lessonInfo.GetWJHuHuan(out num, out num2);
			LuaDLL.lua_pushinteger(L, num);
			LuaDLL.lua_pushinteger(L, num2);
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Self is the only argument. The bool result is pushed with lua_pushboolean, so Lua gets true
	/// or false and not 1 or 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsStopFight(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			bool b = lessonInfo.IsStopFight();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes an ELMProp_Type, the same enum used as the key of PropsDict further down, and returns
	/// one string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPropInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LessonInfo lessonInfo = (LessonInfo)ToLua.CheckObject<LessonInfo>(L, 1);
			ELMProp_Type type = (ELMProp_Type)ToLua.CheckObject(L, 2, typeof(ELMProp_Type));
			string propInfo = lessonInfo.GetPropInfo(type);
			LuaDLL.lua_pushstring(L, propInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Field getters fetch index 1 with ToObject and then cast it. A wrong type throws at the cast,
	/// and a missing instance leaves lessonInfo null, so the member access throws. obj is declared
	/// outside the try so the catch can pass it to toluaL_exception together with the nil-index
	/// message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short iD = lessonInfo.ID;
			// The short field is widened to double for lua_pushnumber, so a stored 305 reaches Lua
			// as the number 305 with no loss.
			LuaDLL.lua_pushnumber(L, (double)iD);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// SubID is a short, widened to double for lua_pushnumber in the same way as ID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short subID = lessonInfo.SubID;
			LuaDLL.lua_pushnumber(L, (double)subID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SubID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// LastZhiyinID is a string field and is pushed to Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastZhiyinID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string lastZhiyinID = lessonInfo.LastZhiyinID;
			LuaDLL.lua_pushstring(L, lastZhiyinID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index LastZhiyinID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// NextZhiyinID is a string field and is pushed to Lua unchanged, like LastZhiyinID.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NextZhiyinID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string nextZhiyinID = lessonInfo.NextZhiyinID;
			LuaDLL.lua_pushstring(L, nextZhiyinID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index NextZhiyinID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// HuifuZhiyinID is a string field and is pushed to Lua unchanged, like the other two Zhiyin
	/// fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HuifuZhiyinID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string huifuZhiyinID = lessonInfo.HuifuZhiyinID;
			LuaDLL.lua_pushstring(L, huifuZhiyinID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index HuifuZhiyinID on a nil value");
		}
		return result;
	}

	/// <summary>
	/// EventTrigger1 is a short and arrives in Lua as a number, but EventTrigger2 and EventTrigger3
	/// are strings. Lua code that treats the three triggers alike must account for the different
	/// types.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventTrigger1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short eventTrigger = lessonInfo.EventTrigger1;
			LuaDLL.lua_pushnumber(L, (double)eventTrigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventTrigger1 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// String field, pushed unchanged; it is not a number like EventTrigger1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventTrigger2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string eventTrigger = lessonInfo.EventTrigger2;
			LuaDLL.lua_pushstring(L, eventTrigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventTrigger2 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// String field, pushed unchanged, like EventTrigger2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventTrigger3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string eventTrigger = lessonInfo.EventTrigger3;
			LuaDLL.lua_pushstring(L, eventTrigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventTrigger3 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// SubEventTrigger1 follows the same split as EventTrigger1: a number here, strings for the 2
	/// and 3 variants.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubEventTrigger1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short subEventTrigger = lessonInfo.SubEventTrigger1;
			LuaDLL.lua_pushnumber(L, (double)subEventTrigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SubEventTrigger1 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// String field, pushed unchanged; it is not a number like SubEventTrigger1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubEventTrigger2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string subEventTrigger = lessonInfo.SubEventTrigger2;
			LuaDLL.lua_pushstring(L, subEventTrigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SubEventTrigger2 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// String field, pushed unchanged, like SubEventTrigger2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubEventTrigger3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string subEventTrigger = lessonInfo.SubEventTrigger3;
			LuaDLL.lua_pushstring(L, subEventTrigger);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SubEventTrigger3 on a nil value");
		}
		return result;
	}

	/// <summary>
	/// IsQiangzhi is a short pushed as a number, not a boolean. In Lua, 0 is truthy, so scripts
	/// must compare it with a number rather than test it directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsQiangzhi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short isQiangzhi = lessonInfo.IsQiangzhi;
			LuaDLL.lua_pushnumber(L, (double)isQiangzhi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsQiangzhi on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Operation is a short pushed as a number. Operation2nd and Operation3rd below are strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Operation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short operation = lessonInfo.Operation;
			LuaDLL.lua_pushnumber(L, (double)operation);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Operation on a nil value");
		}
		return result;
	}

	/// <summary>
	/// String field, pushed unchanged; it is not a number like Operation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Operation2nd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string operation2nd = lessonInfo.Operation2nd;
			LuaDLL.lua_pushstring(L, operation2nd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Operation2nd on a nil value");
		}
		return result;
	}

	/// <summary>
	/// String field, pushed unchanged, like Operation2nd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Operation3rd(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string operation3rd = lessonInfo.Operation3rd;
			LuaDLL.lua_pushstring(L, operation3rd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Operation3rd on a nil value");
		}
		return result;
	}

	/// <summary>
	/// ShoushiType is a string, although the X and Y values that follow are floats.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShoushiType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string shoushiType = lessonInfo.ShoushiType;
			LuaDLL.lua_pushstring(L, shoushiType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoushiType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The float is widened to double for Lua. A stored 0.1f arrives as 0.100000001490116 because
	/// float precision is kept, not rounded back to 0.1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShoushiX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			float shoushiX = lessonInfo.ShoushiX;
			LuaDLL.lua_pushnumber(L, (double)shoushiX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoushiX on a nil value");
		}
		return result;
	}

	/// <summary>
	/// ShoushiY is a float, widened to double the same way as ShoushiX.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShoushiY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			float shoushiY = lessonInfo.ShoushiY;
			LuaDLL.lua_pushnumber(L, (double)shoushiY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShoushiY on a nil value");
		}
		return result;
	}

	/// <summary>
	/// TipsType is a string field, pushed to Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TipsType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string tipsType = lessonInfo.TipsType;
			LuaDLL.lua_pushstring(L, tipsType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TipsType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// TipsNote is a string field, pushed to Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TipsNote(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string tipsNote = lessonInfo.TipsNote;
			LuaDLL.lua_pushstring(L, tipsNote);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TipsNote on a nil value");
		}
		return result;
	}

	/// <summary>
	/// TipsX is a float, widened to double like the Shoushi coordinates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TipsX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			float tipsX = lessonInfo.TipsX;
			LuaDLL.lua_pushnumber(L, (double)tipsX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TipsX on a nil value");
		}
		return result;
	}

	/// <summary>
	/// TipsY is a float, widened to double like TipsX.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TipsY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			float tipsY = lessonInfo.TipsY;
			LuaDLL.lua_pushnumber(L, (double)tipsY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TipsY on a nil value");
		}
		return result;
	}

	/// <summary>
	/// TipAnchor is a short, pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TipAnchor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short tipAnchor = lessonInfo.TipAnchor;
			LuaDLL.lua_pushnumber(L, (double)tipAnchor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TipAnchor on a nil value");
		}
		return result;
	}

	/// <summary>
	/// MusicTishi is a string field, pushed to Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MusicTishi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string musicTishi = lessonInfo.MusicTishi;
			LuaDLL.lua_pushstring(L, musicTishi);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index MusicTishi on a nil value");
		}
		return result;
	}

	/// <summary>
	/// AddCondition is exposed as the raw string field. The aConList list further down is a
	/// separate member with its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AddCondition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string addCondition = lessonInfo.AddCondition;
			LuaDLL.lua_pushstring(L, addCondition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index AddCondition on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Performance is the raw string field, separate from the perList list exposed below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Performance(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string performance = lessonInfo.Performance;
			LuaDLL.lua_pushstring(L, performance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Performance on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Props is a plain string, separate from the PropsDict dictionary exposed further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Props(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string props = lessonInfo.Props;
			LuaDLL.lua_pushstring(L, props);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Props on a nil value");
		}
		return result;
	}

	/// <summary>
	/// IsHuiFu is a short pushed as a number. As with IsQiangzhi, a value of 0 is still truthy in
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsHuiFu(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			short isHuiFu = lessonInfo.IsHuiFu;
			LuaDLL.lua_pushnumber(L, (double)isHuiFu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsHuiFu on a nil value");
		}
		return result;
	}

	/// <summary>
	/// dontWait is a float, widened to double on read. It is the first member with a matching
	/// setter (set_dontWait).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dontWait(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			float dontWait = lessonInfo.dontWait;
			LuaDLL.lua_pushnumber(L, (double)dontWait);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dontWait on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The LM_Skip list is pushed through PushSealed as a C# List object and is not converted to a
	/// Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skips(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			List<LM_Skip> skips = lessonInfo.skips;
			ToLua.PushSealed<List<LM_Skip>>(L, skips);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index skips on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The ELMProp_Type-keyed dictionary is pushed through PushSealed as a C# object, so Lua must
	/// use the dictionary's own bound members, not table syntax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PropsDict(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			Dictionary<ELMProp_Type, string> propsDict = lessonInfo.PropsDict;
			ToLua.PushSealed<Dictionary<ELMProp_Type, string>>(L, propsDict);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index PropsDict on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The enum is pushed with ToLua.Push rather than lua_pushnumber, so it goes through ToLua's
	/// enum handling instead of arriving as a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_huiFuType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			ELMHuiFu_Type huiFuType = lessonInfo.huiFuType;
			ToLua.Push(L, huiFuType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index huiFuType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// ELMIDFinish is pushed through the same ToLua.Push enum path as huiFuType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_finishType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			ELMIDFinish finishType = lessonInfo.finishType;
			ToLua.Push(L, finishType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index finishType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// m_huiFuGK is an int, so it uses lua_pushinteger rather than the double path used for the
	/// short fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_huiFuGK(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			int m_huiFuGK = lessonInfo.m_huiFuGK;
			LuaDLL.lua_pushinteger(L, m_huiFuGK);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_huiFuGK on a nil value");
		}
		return result;
	}

	/// <summary>
	/// m_huiFuTemp is a string field, pushed to Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_huiFuTemp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string m_huiFuTemp = lessonInfo.m_huiFuTemp;
			LuaDLL.lua_pushstring(L, m_huiFuTemp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_huiFuTemp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// finishDesc is a string field, pushed to Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_finishDesc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string finishDesc = lessonInfo.finishDesc;
			LuaDLL.lua_pushstring(L, finishDesc);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index finishDesc on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The LM_Performance list is pushed through PushSealed as a C# List object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_perList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			List<LM_Performance> perList = lessonInfo.perList;
			ToLua.PushSealed<List<LM_Performance>>(L, perList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index perList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The LM_AddCondition list is pushed through PushSealed as a C# List object, like perList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_aConList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			List<LM_AddCondition> aConList = lessonInfo.aConList;
			ToLua.PushSealed<List<LM_AddCondition>>(L, aConList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index aConList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Setters read the new value from index 2 and return 0 because they push nothing.
	/// luaL_checknumber raises an error for a non-number, and the double is narrowed to float, so
	/// 0.1 is stored as the nearest float value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dontWait(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			float dontWait = (float)LuaDLL.luaL_checknumber(L, 2);
			lessonInfo.dontWait = dontWait;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dontWait on a nil value");
		}
		return result;
	}

	/// <summary>
	/// CheckObject requires a List&lt;LM_Skip&gt; at index 2. The instance then holds the same list
	/// object Lua passed in, not a new one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skips(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			List<LM_Skip> skips = (List<LM_Skip>)ToLua.CheckObject(L, 2, typeof(List<LM_Skip>));
			lessonInfo.skips = skips;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index skips on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Index 2 must be a Dictionary&lt;ELMProp_Type, string&gt;. The object that passes the check
	/// is assigned to PropsDict as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PropsDict(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			Dictionary<ELMProp_Type, string> propsDict = (Dictionary<ELMProp_Type, string>)ToLua.CheckObject(L, 2, typeof(Dictionary<ELMProp_Type, string>));
			lessonInfo.PropsDict = propsDict;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index PropsDict on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Index 2 must be an ELMHuiFu_Type. CheckObject raises an error for other values before the
	/// field changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_huiFuType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			ELMHuiFu_Type huiFuType = (ELMHuiFu_Type)ToLua.CheckObject(L, 2, typeof(ELMHuiFu_Type));
			lessonInfo.huiFuType = huiFuType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index huiFuType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Index 2 must be an ELMIDFinish, checked the same way as the huiFuType setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_finishType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			ELMIDFinish finishType = (ELMIDFinish)ToLua.CheckObject(L, 2, typeof(ELMIDFinish));
			lessonInfo.finishType = finishType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index finishType on a nil value");
		}
		return result;
	}

	/// <summary>
	/// The Lua number is truncated toward zero before it is stored, so assigning 7.9 stores 7 and
	/// assigning -1.5 stores -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_huiFuGK(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			int m_huiFuGK = (int)LuaDLL.luaL_checknumber(L, 2);
			lessonInfo.m_huiFuGK = m_huiFuGK;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_huiFuGK on a nil value");
		}
		return result;
	}

	/// <summary>
	/// ToLua.CheckString reads index 2 as a string and raises an error for values it cannot accept,
	/// leaving m_huiFuTemp unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_huiFuTemp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string m_huiFuTemp = ToLua.CheckString(L, 2);
			lessonInfo.m_huiFuTemp = m_huiFuTemp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index m_huiFuTemp on a nil value");
		}
		return result;
	}

	/// <summary>
	/// finishDesc is read with CheckString, the same way as m_huiFuTemp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_finishDesc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			string finishDesc = ToLua.CheckString(L, 2);
			lessonInfo.finishDesc = finishDesc;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index finishDesc on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Index 2 must be a List&lt;LM_Performance&gt;. The list object itself is stored in perList.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_perList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			List<LM_Performance> perList = (List<LM_Performance>)ToLua.CheckObject(L, 2, typeof(List<LM_Performance>));
			lessonInfo.perList = perList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index perList on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Index 2 must be a List&lt;LM_AddCondition&gt;, assigned as it is. This is the last of the
	/// ten writable members registered in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_aConList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LessonInfo lessonInfo = (LessonInfo)obj;
			List<LM_AddCondition> aConList = (List<LM_AddCondition>)ToLua.CheckObject(L, 2, typeof(List<LM_AddCondition>));
			lessonInfo.aConList = aConList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index aConList on a nil value");
		}
		return result;
	}
}
