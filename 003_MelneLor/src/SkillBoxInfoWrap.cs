/*
 * Exposes SkillBoxInfo to Lua through tolua#, so scripts can construct it, call BuildLinks and
 * conStr, and read or assign its fields. Register builds the Lua class table once, binding each
 * name to one of the static callbacks below. Lua calls each callback with the target object at
 * stack index 1 and any argument at index 2. Getters push one value and return 1, setters return
 * 0, and every exception is caught and turned into a Lua error instead of crossing the native
 * boundary.
 */
using System;
using LuaInterface;

public class SkillBoxInfoWrap
{
	/// <summary>
	/// Must run against a live LuaState before any script touches SkillBoxInfo, since the class
	/// table does not exist until EndClass closes it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class definition with System.Object as the base, so every RegFunction and
		// RegVar call up to EndClass lands on this type's table; the null third argument is passed
		// as shown.
		L.BeginClass(typeof(SkillBoxInfo), typeof(System.Object), null);
		L.RegFunction("BuildLinks", BuildLinks);
		L.RegFunction("conStr", conStr);
		// Lua builds instances through New, which maps to _CreateSkillBoxInfo, rather than calling
		// the type directly.
		L.RegFunction("New", _CreateSkillBoxInfo);
		// Lets Lua's tostring() on a SkillBoxInfo go through the shared ToLua.op_ToString handler.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// A null setter makes the name read-only from Lua, so assigning SkillBoxID from a script
		// fails; only the names given a set_ callback can be written.
		L.RegVar("SkillBoxID", get_SkillBoxID, null);
		L.RegVar("SkillRange", get_SkillRange, set_SkillRange);
		L.RegVar("EndSkillTriggerID", get_EndSkillTriggerID, null);
		L.RegVar("StartSkillTriggerID", get_StartSkillTriggerID, null);
		L.RegVar("SkillArriveObj", get_SkillArriveObj, set_SkillArriveObj);
		L.RegVar("EndSkillTrigger", get_EndSkillTrigger, set_EndSkillTrigger);
		L.RegVar("StartSkillTrigger", get_StartSkillTrigger, set_StartSkillTrigger);
		L.RegVar("DiaoyongAudioFx", get_DiaoyongAudioFx, null);
		L.RegVar("ShengcunAudioFx", get_ShengcunAudioFx, null);
		L.RegVar("SiwangAudioFx", get_SiwangAudioFx, null);
		L.RegVar("TakeEffects", get_TakeEffects, null);
		L.RegVar("TakeEffectObjs", get_TakeEffectObjs, set_TakeEffectObjs);
		L.RegVar("DiaoyongAudioFxObj", get_DiaoyongAudioFxObj, set_DiaoyongAudioFxObj);
		L.RegVar("ShengcunAudioFxObj", get_ShengcunAudioFxObj, set_ShengcunAudioFxObj);
		L.RegVar("SiwangAudioFxObj", get_SiwangAudioFxObj, set_SiwangAudioFxObj);
		L.RegVar("IsLvUp", get_IsLvUp, null);
		L.RegVar("IsDiejia", get_IsDiejia, null);
		L.RegVar("DiejiaType", get_DiejiaType, null);
		L.RegVar("DiejiaFloor", get_DiejiaFloor, null);
		L.RegVar("BoxDanwei", get_BoxDanwei, null);
		// Closes the class; registrations made after this point would not belong to SkillBoxInfo.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT-compiled runtimes take this static method as a native callback. The
	/// constructor wrapper accepts exactly two stack values, a reader and a number, and pushes the
	/// new object as its single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateSkillBoxInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any other argument count, including zero or three, goes straight to the error branch
			// without reading the stack.
			if (count == 2)
			{
				ITabReader arg0 = (ITabReader)ToLua.CheckObject<ITabReader>(L, 1);
				// The Lua number is read as a double and cast to int, so a fractional value is
				// truncated: 3.7 becomes 3, and -2.5 becomes -2.
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
				SkillBoxInfo obj = new SkillBoxInfo(arg0, arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message, and its return value is passed
				// back as the callback result.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SkillBoxInfo.New");
			}
		}
		catch (Exception e)
		{
			// Exceptions from the SkillBoxInfo constructor or a failed CheckObject on the reader
			// end up here and are reported as Lua errors.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Runs BuildLinks on the object at index 1 and returns 0 because nothing is pushed back to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int BuildLinks(IntPtr L)
	{
		try
		{
			// Rejects calls that pass any count other than one value, the object itself, before
			// the type check below.
			ToLua.CheckArgsCount(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)ToLua.CheckObject<SkillBoxInfo>(L, 1);
			obj.BuildLinks();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Hands Lua the StringBuilder that conStr returns, as an object rather than a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int conStr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)ToLua.CheckObject<SkillBoxInfo>(L, 1);
			System.Text.StringBuilder o = obj.conStr();
			// PushSealed pushes the builder as a userdata, so Lua code must call its methods, such
			// as ToString, to get text.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Every getter follows this pattern: fetch index 1 without a type check, cast it, read one
	/// member and push it. A wrong type raises InvalidCastException and a nil object raises
	/// NullReferenceException, and both end in the catch.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SkillBoxID(IntPtr L)
	{
		// o is declared before the try so the catch can pass it on, letting the error report tell
		// a nil receiver apart from other failures.
		object o = null;

		try
		{
			// ToObject does not validate the type itself; the cast on the next line does.
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int ret = obj.SkillBoxID;
			// The int field becomes a Lua integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Passes the object and a field-specific message so that a nil receiver is reported as
			// an indexing error on this field.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillBoxID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SkillRange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			// Reference-typed members go through PushObject, so Lua gets the object itself rather
			// than a copy of its fields.
			SkillRangeInfo ret = obj.SkillRange;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillRange on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_EndSkillTriggerID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int ret = obj.EndSkillTriggerID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EndSkillTriggerID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_StartSkillTriggerID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int ret = obj.StartSkillTriggerID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StartSkillTriggerID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SkillArriveObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillArriveInfo ret = obj.SkillArriveObj;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillArriveObj on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_EndSkillTrigger(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillTriggerInfo ret = obj.EndSkillTrigger;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EndSkillTrigger on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_StartSkillTrigger(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillTriggerInfo ret = obj.StartSkillTrigger;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StartSkillTrigger on a nil value");
		}
	}

	/// <summary>
	/// This getter and the next two push int IDs for the three AudioFx fields. The matching
	/// AudioFxObj getters further down push the AudioFxInfo objects instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DiaoyongAudioFx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int ret = obj.DiaoyongAudioFx;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiaoyongAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ShengcunAudioFx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int ret = obj.ShengcunAudioFx;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ShengcunAudioFx on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SiwangAudioFx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int ret = obj.SiwangAudioFx;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SiwangAudioFx on a nil value");
		}
	}

	/// <summary>
	/// The int array returned by TakeEffects is pushed through ToLua.Push's array overload as a
	/// single value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_TakeEffects(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			int[] ret = obj.TakeEffects;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TakeEffects on a nil value");
		}
	}

	/// <summary>
	/// TakeEffectObjs is an array of SkillEffect objects and, unlike the TakeEffects array, can
	/// also be assigned from Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_TakeEffectObjs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillEffect[] ret = obj.TakeEffectObjs;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TakeEffectObjs on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DiaoyongAudioFxObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			AudioFxInfo ret = obj.DiaoyongAudioFxObj;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiaoyongAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ShengcunAudioFxObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			AudioFxInfo ret = obj.ShengcunAudioFxObj;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ShengcunAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SiwangAudioFxObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			AudioFxInfo ret = obj.SiwangAudioFxObj;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SiwangAudioFxObj on a nil value");
		}
	}

	/// <summary>
	/// Enum-typed members go through ToLua.Push, which selects its overload for enum values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_IsLvUp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			LvUpEnum ret = obj.IsLvUp;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsLvUp on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_IsDiejia(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			System.Boolean ret = obj.IsDiejia;
			// A System.Boolean is pushed as a native Lua boolean, so Lua tests on it behave as
			// true or false.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index IsDiejia on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DiejiaType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			// The short is widened and pushed as a Lua number through lua_pushnumber, unlike the
			// int fields, which use lua_pushinteger.
			short ret = obj.DiejiaType;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiejiaType on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DiejiaFloor(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			short ret = obj.DiejiaFloor;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiejiaFloor on a nil value");
		}
	}

	/// <summary>
	/// BoxDanwei, like IsLvUp, is an enum field and has no setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_BoxDanwei(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			BoxDanweiEnum ret = obj.BoxDanwei;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BoxDanwei on a nil value");
		}
	}

	/// <summary>
	/// Every setter reads the target at index 1 without a check, then validates the new value at
	/// index 2 with CheckObject&lt;T&gt;. A value of the wrong type throws before the assignment,
	/// so the field is left unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_SkillRange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			// The value is checked against SkillRangeInfo before it is stored on the receiver.
			SkillRangeInfo arg0 = (SkillRangeInfo)ToLua.CheckObject<SkillRangeInfo>(L, 2);
			obj.SkillRange = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillRange on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_SkillArriveObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillArriveInfo arg0 = (SkillArriveInfo)ToLua.CheckObject<SkillArriveInfo>(L, 2);
			obj.SkillArriveObj = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SkillArriveObj on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_EndSkillTrigger(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillTriggerInfo arg0 = (SkillTriggerInfo)ToLua.CheckObject<SkillTriggerInfo>(L, 2);
			obj.EndSkillTrigger = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EndSkillTrigger on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_StartSkillTrigger(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			SkillTriggerInfo arg0 = (SkillTriggerInfo)ToLua.CheckObject<SkillTriggerInfo>(L, 2);
			obj.StartSkillTrigger = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index StartSkillTrigger on a nil value");
		}
	}

	/// <summary>
	/// The whole array is replaced by the one read from Lua, not merged element by element.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_TakeEffectObjs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			// CheckObjectArray converts and validates the Lua value at index 2 as a SkillEffect
			// array before the assignment below.
			SkillEffect[] arg0 = ToLua.CheckObjectArray<SkillEffect>(L, 2);
			obj.TakeEffectObjs = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TakeEffectObjs on a nil value");
		}
	}

	/// <summary>
	/// The three AudioFxObj setters are identical apart from their target field, and each requires
	/// an AudioFxInfo at index 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_DiaoyongAudioFxObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			AudioFxInfo arg0 = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			obj.DiaoyongAudioFxObj = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DiaoyongAudioFxObj on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ShengcunAudioFxObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			AudioFxInfo arg0 = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			obj.ShengcunAudioFxObj = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ShengcunAudioFxObj on a nil value");
		}
	}

	/// <summary>
	/// As with the other setters, this returns 0 because an assignment produces no Lua value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_SiwangAudioFxObj(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SkillBoxInfo obj = (SkillBoxInfo)o;
			AudioFxInfo arg0 = (AudioFxInfo)ToLua.CheckObject<AudioFxInfo>(L, 2);
			obj.SiwangAudioFxObj = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index SiwangAudioFxObj on a nil value");
		}
	}
}
