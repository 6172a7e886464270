/*
 * Exposes the ELMProp_Type enum to Lua through the ToLua binding layer. Register builds a Lua enum
 * table with one read-only entry per member plus an IntToEnum converter, then installs CheckType
 * and Push as the hooks ToLua uses for ELMProp_Type values. Each getter is a native callback that
 * leaves exactly one value on the Lua stack.
 */
using System;
using LuaInterface;

public class ELMProp_TypeWrap
{
	public static void Register(LuaState L)
	{
		// BeginEnum opens the table that the RegVar and RegFunction calls below fill, and EndEnum
		// closes it, so a new member must be registered between the two; the null setter makes
		// every entry read-only from Lua.
		L.BeginEnum(typeof(ELMProp_Type));
		L.RegVar("None", get_None, null);
		L.RegVar("MaskBGSprite", get_MaskBGSprite, null);
		L.RegVar("MaskRenderer", get_MaskRenderer, null);
		L.RegVar("MaskBG", get_MaskBG, null);
		L.RegVar("TipsIMG", get_TipsIMG, null);
		L.RegVar("SetBoxCollider", get_SetBoxCollider, null);
		L.RegVar("BtnEnableAutoFinish", get_BtnEnableAutoFinish, null);
		L.RegVar("BtnEnableTime", get_BtnEnableTime, null);
		L.RegVar("NotMoveBtn", get_NotMoveBtn, null);
		L.RegVar("Other", get_Other, null);
		L.RegVar("Max", get_Max, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These hooks are set after the table is closed so that generic ToLua code checking or
		// pushing an ELMProp_Type goes through the enum-specific routines below.
		TypeTraits<ELMProp_Type>.Check = CheckType;
		StackTraits<ELMProp_Type>.Push = Push;
	}

	static void Push(IntPtr L, ELMProp_Type arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(ELMProp_Type), L, pos);
	}

	/// <summary>
	/// The attribute lets native code call the method as a LuaCSFunction; the returned 1 tells Lua
	/// how many results were pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaskBGSprite(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.MaskBGSprite);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaskRenderer(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.MaskRenderer);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaskBG(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.MaskBG);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TipsIMG(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.TipsIMG);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SetBoxCollider(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.SetBoxCollider);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BtnEnableAutoFinish(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.BtnEnableAutoFinish);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BtnEnableTime(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.BtnEnableTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NotMoveBtn(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.NotMoveBtn);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Other(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.Other);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Max(IntPtr L)
	{
		ToLua.Push(L, ELMProp_Type.Max);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber reads argument 1 as a double and the cast truncates toward zero, so 3.9
		// becomes 3; no range check follows, so an integer matching no member is still pushed as
		// an ELMProp_Type.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ELMProp_Type o = (ELMProp_Type)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
