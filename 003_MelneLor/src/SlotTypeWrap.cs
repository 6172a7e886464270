/*
 * Exposes the SlotType enum to Lua through ToLua. Register opens an enum table, adds one read-only
 * variable per member plus IntToEnum, and closes the table. It then installs the Check and Push
 * hooks that generic ToLua code uses for SlotType values.
 */
using System;
using LuaInterface;

public class SlotTypeWrap
{

	/// <summary>
	/// Each getter pushes one enum value onto the Lua stack and returns 1, the number of results
	/// handed back to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_enemy(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_enemy);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_player(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_player);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_reward(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_reward);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_event(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_event);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_build(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_build);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_random(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_random);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_guildBox(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_guildBox);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot_other(IntPtr L)
	{
		ToLua.Push(L, SlotType.slot_other);
		return 1;
	}

	/// <summary>
	/// Reads argument 1 as a Lua number and truncates it to int, so 2.7 becomes 2. The cast accepts
	/// any int, so a value with no named member is still pushed as a SlotType.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		SlotType o = (SlotType)arg0;
		ToLua.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The variables and IntToEnum are registered between BeginEnum and EndEnum, so they land in
	/// the SlotType table. A null setter means Lua gets no setter for these names.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(SlotType));
		L.RegVar("slot_enemy", get_slot_enemy, null);
		L.RegVar("slot_player", get_slot_player, null);
		L.RegVar("slot_reward", get_slot_reward, null);
		L.RegVar("slot_event", get_slot_event, null);
		L.RegVar("slot_build", get_slot_build, null);
		L.RegVar("slot_random", get_slot_random, null);
		L.RegVar("slot_guildBox", get_slot_guildBox, null);
		L.RegVar("slot_other", get_slot_other, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// Lets generic ToLua type checks and pushes handle SlotType through the methods below.
		TypeTraits<SlotType>.Check = CheckType;
		StackTraits<SlotType>.Push = Push;
	}

	static void Push(IntPtr L, SlotType arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(SlotType), L, pos);
	}
}
