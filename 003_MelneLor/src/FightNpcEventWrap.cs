/*
 * Exposes FightNpcEvent to Lua: Register declares a Lua class with a zero-argument constructor, a
 * __tostring hook and eleven fields, each bound to a static getter and setter below. Every
 * callback reads the Lua stack, with the object at slot 1 and any new value at slot 2. Each
 * returns how many values it pushed back: 1 for the constructor and getters, 0 for setters. Any
 * exception thrown inside a callback is caught and handed to toluaL_exception, which turns it into
 * a Lua error instead of letting it leave the callback. These bindings exist on a LuaState only
 * after Register has run on it.
 */
using System;
using LuaInterface;

public class FightNpcEventWrap
{
	/// <summary>
	/// BeginClass opens the FightNpcEvent class with object as its Lua base, and every RegFunction
	/// and RegVar call up to EndClass attaches to that class, so any new member has to be
	/// registered between those two calls. Each RegVar pairs a Lua field name with the getter and
	/// setter that read and write the C# member of the same name.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FightNpcEvent), typeof(object));
		L.RegFunction("New", _CreateFightNpcEvent);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("EventID", get_EventID, set_EventID);
		L.RegVar("Trigger", get_Trigger, set_Trigger);
		L.RegVar("TriggerParam", get_TriggerParam, set_TriggerParam);
		L.RegVar("Flag", get_Flag, set_Flag);
		L.RegVar("ShowFace", get_ShowFace, set_ShowFace);
		L.RegVar("EventAudio", get_EventAudio, set_EventAudio);
		L.RegVar("ZhenfaID", get_ZhenfaID, set_ZhenfaID);
		L.RegVar("ZhenfaIdx", get_ZhenfaIdx, set_ZhenfaIdx);
		L.RegVar("HeroModulus", get_HeroModulus, set_HeroModulus);
		L.RegVar("HeroList", get_HeroList, set_HeroList);
		L.RegVar("soldiers", get_soldiers, set_soldiers);
		L.EndClass();
	}

	/// <summary>
	/// Called from Lua as New(). It accepts only an empty argument list, so FightNpcEvent.New(5)
	/// sees a stack top of 1 and raises a Lua error instead of constructing anything.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFightNpcEvent(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				FightNpcEvent o = new FightNpcEvent();
				ToLua.PushObject(L, o);
				// Returning 1 tells Lua that one value, the new object, was left on the stack.
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FightNpcEvent.New");
		}
		catch (Exception e)
		{
			// A managed exception thrown while constructing or pushing is converted into a Lua
			// error here, so it does not propagate out of the callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventID(IntPtr L)
	{
		// obj is declared before the try so the catch can pass toluaL_exception whatever was read
		// from slot 1. When Lua indexes a nil value, reading the property throws, and obj together
		// with the message lets the handler report a nil-index error for this field. Every getter
		// and setter below follows the same pattern.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The cast throws InvalidCastException when slot 1 holds some other managed type, and
			// the catch below turns that into a Lua error as well.
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			int eventID = fightNpcEvent.EventID;
			LuaDLL.lua_pushinteger(L, eventID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Trigger(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			FightNpcEvent.TriggerType trigger = fightNpcEvent.Trigger;
			// Trigger is a FightNpcEvent.TriggerType rather than a primitive, so it goes through
			// ToLua.Push instead of a raw LuaDLL push. Flag and soldiers are handled the same way.
			ToLua.Push(L, trigger);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Trigger on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TriggerParam(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			string triggerParam = fightNpcEvent.TriggerParam;
			LuaDLL.lua_pushstring(L, triggerParam);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index TriggerParam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Flag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			ArmyFlag flag = fightNpcEvent.Flag;
			ToLua.Push(L, flag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Flag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShowFace(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			bool showFace = fightNpcEvent.ShowFace;
			LuaDLL.lua_pushboolean(L, showFace);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShowFace on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventAudio(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			int eventAudio = fightNpcEvent.EventAudio;
			LuaDLL.lua_pushinteger(L, eventAudio);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventAudio on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhenfaID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			short zhenfaID = fightNpcEvent.ZhenfaID;
			// ZhenfaID is a short and is pushed with lua_pushnumber, not lua_pushinteger as
			// EventID is. ZhenfaIdx is handled the same way.
			LuaDLL.lua_pushnumber(L, zhenfaID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenfaID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ZhenfaIdx(IntPtr L)
	{
		object obj = null;
		try
		{
            obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
            short zhenfaIdx = fightNpcEvent.ZhenfaIdx;
			LuaDLL.lua_pushnumber(L, zhenfaIdx);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenfaIdx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroModulus(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			float heroModulus = fightNpcEvent.HeroModulus;
			// The float widens to double on the push, so a stored 1.1f reaches Lua as about
			// 1.10000002384 rather than exactly 1.1.
			LuaDLL.lua_pushnumber(L, heroModulus);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HeroList(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			System.Collections.Generic.List<ArmySquareInfo> heroList = fightNpcEvent.HeroList;
			// The list goes to Lua as a single managed object through PushSealed. It is not
			// converted into a Lua table element by element.
			ToLua.PushSealed(L, heroList);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroList on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_soldiers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			int[] soldiers = fightNpcEvent.soldiers;
			ToLua.Push(L, soldiers);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index soldiers on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			// luaL_checknumber rejects a non-number in slot 2. The (int) cast then drops any
			// fractional part toward zero, so assigning 3.7 stores 3 and -3.7 stores -3. The
			// EventAudio setter narrows the same way.
			int eventID = (int)LuaDLL.luaL_checknumber(L, 2);
			fightNpcEvent.EventID = eventID;
			// Setters leave nothing on the stack, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Trigger(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			// CheckObject checks the value in slot 2 against TriggerType before the unboxing cast,
			// so an unrelated value should fail there rather than at the cast.
			FightNpcEvent.TriggerType trigger = (FightNpcEvent.TriggerType)ToLua.CheckObject(L, 2, typeof(FightNpcEvent.TriggerType));
			fightNpcEvent.Trigger = trigger;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Trigger on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TriggerParam(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			string triggerParam = ToLua.CheckString(L, 2);
			fightNpcEvent.TriggerParam = triggerParam;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index TriggerParam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Flag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			ArmyFlag flag = (ArmyFlag)ToLua.CheckObject(L, 2, typeof(ArmyFlag));
			fightNpcEvent.Flag = flag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Flag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShowFace(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			bool showFace = LuaDLL.luaL_checkboolean(L, 2);
			fightNpcEvent.ShowFace = showFace;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ShowFace on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventAudio(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			int eventAudio = (int)LuaDLL.luaL_checknumber(L, 2);
			fightNpcEvent.EventAudio = eventAudio;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index EventAudio on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhenfaID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			// The double narrows to short with the fractional part dropped, so 12.9 stores 12.
			// Under the default unchecked cast, values outside -32768 to 32767 have no defined
			// result. The ZhenfaIdx setter behaves the same way.
			short zhenfaID = (short)LuaDLL.luaL_checknumber(L, 2);
			fightNpcEvent.ZhenfaID = zhenfaID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenfaID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ZhenfaIdx(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			short zhenfaIdx = (short)LuaDLL.luaL_checknumber(L, 2);
			fightNpcEvent.ZhenfaIdx = zhenfaIdx;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index ZhenfaIdx on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroModulus(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			// Narrowing double to float keeps only about seven significant digits. For example,
			// 1.123456789 is stored as roughly 1.1234568.
			float heroModulus = (float)LuaDLL.luaL_checknumber(L, 2);
			fightNpcEvent.HeroModulus = heroModulus;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroModulus on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HeroList(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			System.Collections.Generic.List<ArmySquareInfo> heroList = (System.Collections.Generic.List<ArmySquareInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<ArmySquareInfo>));
			fightNpcEvent.HeroList = heroList;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index HeroList on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_soldiers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FightNpcEvent fightNpcEvent = (FightNpcEvent)obj;
			// CheckNumberArray<int> builds an int[] from the value in slot 2. The assignment
			// replaces soldiers outright rather than merging with the previous array.
			int[] soldiers = ToLua.CheckNumberArray<int>(L, 2);
			fightNpcEvent.soldiers = soldiers;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index soldiers on a nil value");
		}
	}
}
