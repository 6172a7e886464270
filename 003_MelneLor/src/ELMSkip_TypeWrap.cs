/*
 * Exposes the ELMSkip_Type enum to Lua as a table of named constants, using the same ToLua pattern
 * as the other enum wrappers. Register must run once against the LuaState before any Lua script
 * reads these names. It fills the enum table, adds IntToEnum for turning plain numbers back into
 * enum values, and then installs the type-check and push hooks that ToLua's generic stack helpers
 * consult for ELMSkip_Type. Every getter simply pushes its member and reports one result, so Lua
 * always receives the enum value rather than a bare number.
 */
using System;
using LuaInterface;

public class ELMSkip_TypeWrap
{
	public static void Register(LuaState L)
	{
		// Everything between BeginEnum and EndEnum is stored in the same Lua table; an entry
		// registered after EndEnum would land outside it.
		L.BeginEnum(typeof(ELMSkip_Type));
		L.RegVar("None", get_None, null);
		L.RegVar("Wuju", get_Wuju, null);
		L.RegVar("OpenCloud", get_OpenCloud, null);
		L.RegVar("WJZhenPos", get_WJZhenPos, null);
		L.RegVar("WJHuHuan", get_WJHuHuan, null);
		L.RegVar("DragWJKaZu", get_DragWJKaZu, null);
		L.RegVar("ZhaoMu", get_ZhaoMu, null);
		L.RegVar("MaxGK", get_MaxGK, null);
		L.RegVar("CameraZ", get_CameraZ, null);
		L.RegVar("IsHasHero", get_IsHasHero, null);
		L.RegVar("IsHasSp", get_IsHasSp, null);
		L.RegVar("RandomEvt", get_RandomEvt, null);
		L.RegVar("GKPass", get_GKPass, null);
		L.RegVar("HeroInZWei", get_HeroInZWei, null);
		L.RegVar("LongPressSkill", get_LongPressSkill, null);
		L.RegVar("LevelSuccess", get_LevelSuccess, null);
		L.RegVar("ShouCiReward", get_ShouCiReward, null);
		L.RegVar("NotHasHero", get_NotHasHero, null);
		L.RegVar("OnFightEnd", get_OnFightEnd, null);
		L.RegVar("FightSpeed", get_FightSpeed, null);
		L.RegVar("HeroMaxNum", get_HeroMaxNum, null);
		L.RegVar("CharLvl", get_CharLvl, null);
		L.RegVar("BtnNotActive", get_BtnNotActive, null);
		L.RegVar("LuaSkipType", get_LuaSkipType, null);
		L.RegVar("Test", get_Test, null);
		// IntToEnum is the only function in the table; it sits beside the constants so scripts can
		// turn a stored integer back into a member.
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// After this assignment, ToLua code that needs to check or push an ELMSkip_Type calls
		// CheckType and Push from this class.
		TypeTraits<ELMSkip_Type>.Check = CheckType;
		StackTraits<ELMSkip_Type>.Push = Push;
	}

	/// <summary>
	/// Delegates to ToLua's enum push, so a value pushed through the traits hook matches the one
	/// the getters produce.
	/// </summary>
	static void Push(IntPtr L, ELMSkip_Type arg)
	{
		ToLua.Push(L, arg);
	}

	/// <summary>
	/// Reports whether the Lua value at stack index pos can be taken as an ELMSkip_Type; the index
	/// follows Lua stack numbering.
	/// </summary>
	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(ELMSkip_Type), L, pos);
	}

	/// <summary>
	/// Each getter is a read-only property callback: it pushes its member and returns 1, the count
	/// of values left for Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Wuju(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.Wuju);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OpenCloud(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.OpenCloud);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WJZhenPos(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.WJZhenPos);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WJHuHuan(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.WJHuHuan);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DragWJKaZu(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.DragWJKaZu);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ZhaoMu(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.ZhaoMu);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxGK(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.MaxGK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CameraZ(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.CameraZ);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsHasHero(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.IsHasHero);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsHasSp(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.IsHasSp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RandomEvt(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.RandomEvt);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GKPass(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.GKPass);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroInZWei(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.HeroInZWei);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LongPressSkill(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.LongPressSkill);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LevelSuccess(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.LevelSuccess);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShouCiReward(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.ShouCiReward);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NotHasHero(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.NotHasHero);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnFightEnd(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.OnFightEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FightSpeed(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.FightSpeed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeroMaxNum(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.HeroMaxNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CharLvl(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.CharLvl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BtnNotActive(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.BtnNotActive);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaSkipType(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.LuaSkipType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Test(IntPtr L)
	{
		ToLua.Push(L, ELMSkip_Type.Test);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Argument 1 is read as a double and truncated toward zero by the int cast, so -2.5 from
		// Lua becomes -2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The cast accepts any integer, including ones that name no member; the result is pushed
		// as is.
		ELMSkip_Type o = (ELMSkip_Type)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
