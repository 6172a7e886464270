/*
 * Exposes the FightLibrary.UdpMessageType enum to Lua through tolua. Register builds a Lua enum
 * table in which each name maps to a read-only getter that pushes the matching enum value, plus an
 * IntToEnum function that turns a Lua number back into the enum. It then installs CheckType and
 * Push into tolua's generic TypeTraits and StackTraits slots, so other bindings can validate and
 * push this enum without knowing the concrete type. Register has to run against a LuaState before
 * Lua code reads any of these names. Every getter and IntToEnum leaves exactly one value on the
 * Lua stack.
 */
using System;
using LuaInterface;

public class FightLibrary_ClientUdpMessageTypeWrap
{
	public static void Register(LuaState L)
	{
		// BeginEnum opens the enum table that the following RegVar and RegFunction calls fill, and
		// EndEnum closes it, so every registration has to sit between these two calls.
		L.BeginEnum(typeof(FightLibrary.UdpMessageType));
		// A null setter makes each of these names read-only from Lua; reading one invokes its get_
		// callback.
		L.RegVar("None", get_None, null);
		L.RegVar("BuildLink", get_BuildLink, null);
		L.RegVar("BuildLinkOK", get_BuildLinkOK, null);
		L.RegVar("UploadPosition", get_UploadPosition, null);
		L.RegVar("UpdatePosition", get_UpdatePosition, null);
		L.RegVar("BackPosition", get_BackPosition, null);
		L.RegVar("FighterEnterBattle", get_FighterEnterBattle, null);
		L.RegVar("FighterDeath", get_FighterDeath, null);
		L.RegVar("FighterRevive", get_FighterRevive, null);
		L.RegVar("BuildProgressChange", get_BuildProgressChange, null);
		L.RegVar("PK", get_PK, null);
		L.RegVar("PKEnd", get_PKEnd, null);
		L.RegVar("FlagOwnerChange", get_FlagOwnerChange, null);
		L.RegVar("FlagPickerChange", get_FlagPickerChange, null);
		L.RegVar("BoxHide", get_BoxHide, null);
		L.RegVar("BoxPreShow", get_BoxPreShow, null);
		L.RegVar("BoxShow", get_BoxShow, null);
		L.RegVar("BoxPickerChange", get_BoxPickerChange, null);
		L.RegVar("RedScoreChange", get_RedScoreChange, null);
		L.RegVar("BlueScoreChange", get_BlueScoreChange, null);
		L.RegVar("FighterSpeedChange", get_FighterSpeedChange, null);
		L.RegVar("NotifyRoomLog", get_NotifyRoomLog, null);
		L.RegVar("QuickReturn", get_QuickReturn, null);
		// The ExParam entries are registered exactly like the named message types above; nothing
		// in this binding treats them differently.
		L.RegVar("ExParam1", get_ExParam1, null);
		L.RegVar("ExParam2", get_ExParam2, null);
		L.RegVar("ExParam3", get_ExParam3, null);
		L.RegVar("ExParam4", get_ExParam4, null);
		L.RegVar("ExParam5", get_ExParam5, null);
		L.RegVar("ExParam6", get_ExParam6, null);
		L.RegVar("ExParam7", get_ExParam7, null);
		L.RegVar("ExParam8", get_ExParam8, null);
		L.RegVar("ExParam9", get_ExParam9, null);
		// IntToEnum sits on the same enum table, so Lua calls it as a member of the enum and
		// passes the number as argument 1.
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These are static fields of generic classes, one slot per enum type, so calling Register
		// for a second LuaState overwrites them with the same delegates.
		TypeTraits<FightLibrary.UdpMessageType>.Check = CheckType;
		StackTraits<FightLibrary.UdpMessageType>.Push = Push;
	}

	/// <summary>
	/// Push and CheckType are the delegate targets installed at the end of Register; each forwards
	/// to tolua's own enum push or enum type check for this one type.
	/// </summary>
	static void Push(IntPtr L, FightLibrary.UdpMessageType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		// pos is the Lua stack index to test; the result only reports whether that slot holds this
		// enum type and does not convert the value.
		return TypeChecker.CheckEnumType(typeof(FightLibrary.UdpMessageType), L, pos);
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks each static method as callable from native Lua code,
	/// which ahead-of-time compiled Unity builds require; the int returned is the number of values
	/// left on the Lua stack, here always 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_None(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.None);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuildLink(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BuildLink);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuildLinkOK(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BuildLinkOK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UploadPosition(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.UploadPosition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdatePosition(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.UpdatePosition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BackPosition(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BackPosition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FighterEnterBattle(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.FighterEnterBattle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FighterDeath(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.FighterDeath);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FighterRevive(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.FighterRevive);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuildProgressChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BuildProgressChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PK(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.PK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PKEnd(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.PKEnd);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FlagOwnerChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.FlagOwnerChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FlagPickerChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.FlagPickerChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BoxHide(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BoxHide);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BoxPreShow(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BoxPreShow);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BoxShow(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BoxShow);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BoxPickerChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BoxPickerChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RedScoreChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.RedScoreChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BlueScoreChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.BlueScoreChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FighterSpeedChange(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.FighterSpeedChange);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NotifyRoomLog(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.NotifyRoomLog);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QuickReturn(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.QuickReturn);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam1(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam1);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam2(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam2);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam3(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam3);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam4(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam4);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam5(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam5);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam6(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam6);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam7(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam7);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam8(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam8);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExParam9(IntPtr L)
	{
		ToLua.Push(L, FightLibrary.UdpMessageType.ExParam9);
		return 1;
	}

	/// <summary>
	/// Converts a Lua number into this enum type and pushes the result back to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 when argument 1 is missing or not convertible, and the int cast
		// truncates toward zero, so 3.7 becomes 3 and -2.9 becomes -2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The C# cast does not check the number against the named members, so a value with no
		// matching member still yields an enum value that is pushed as is.
		FightLibrary.UdpMessageType o = (FightLibrary.UdpMessageType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
