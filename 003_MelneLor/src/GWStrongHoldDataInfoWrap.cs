/*
 * Exposes GWStrongHoldDataInfo to Lua as a class with read-only fields and one method, conStr.
 * Register must run on a LuaState before any Lua code can use the type, because it binds each Lua
 * name to a static callback in this class. Every callback gets the Lua state pointer, reads the
 * instance from stack slot 1, pushes one value converted to a Lua type and returns 1, the count of
 * pushed results. Exceptions are caught in each callback and turned into Lua errors instead of
 * escaping into the native caller.
 */
using System;
using LuaInterface;

public class GWStrongHoldDataInfoWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered between BeginClass and EndClass goes into this type's Lua table,
		// so the order must stay BeginClass, then the registrations, then EndClass. System.Object
		// is given as the base type.
		L.BeginClass(typeof(GWStrongHoldDataInfo), typeof(System.Object), null);
		L.RegFunction("conStr", new LuaCSFunction(GWStrongHoldDataInfoWrap.conStr));
		// The shared ToLua helper lets tostring(info) in Lua return the object's ToString text.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar passes null as the setter, so these fields can be read from Lua but not
		// assigned.
		L.RegVar("ID", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_ID), null);
		L.RegVar("Name", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_Name), null);
		L.RegVar("OccupyType", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_OccupyType), null);
		L.RegVar("OccupyDefualt", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_OccupyDefualt), null);
		L.RegVar("IsView", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_IsView), null);
		L.RegVar("ViewType", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_ViewType), null);
		L.RegVar("ViewRange", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_ViewRange), null);
		L.RegVar("IsSpeedUp", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_IsSpeedUp), null);
		L.RegVar("SpeedUpType", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_SpeedUpType), null);
		L.RegVar("SpeedUpNum", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_SpeedUpNum), null);
		L.RegVar("SpeedUpRange", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_SpeedUpRange), null);
		L.RegVar("ObjectName", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_ObjectName), null);
		L.RegVar("PosX", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_PosX), null);
		L.RegVar("PosZ", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_PosZ), null);
		L.RegVar("StrongholdRange", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_StrongholdRange), null);
		L.RegVar("FortType", new LuaCSFunction(GWStrongHoldDataInfoWrap.get_FortType), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code can call, which
	/// ahead-of-time compiled platforms require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int conStr(IntPtr L)
	{
		int result;
		try
		{
			// The only argument is the instance, the self of info:conStr(). Any other argument
			// count raises an error that the catch below reports to Lua.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject checks that slot 1 holds a GWStrongHoldDataInfo. The getters below use
			// ToObject and a plain cast instead.
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)ToLua.CheckObject<GWStrongHoldDataInfo>(L, 1);
			System.Text.StringBuilder o = gWStrongHoldDataInfo.conStr();
			// The StringBuilder goes to Lua as an object and is not converted to a Lua string
			// here.
			ToLua.PushSealed(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// Passing null as the object means the error carries no instance context, unlike the
			// getters' errors, which name the field.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// When slot 1 is nil the object is null, and reading ID throws. The catch then reports
			// it with the nil-index message below.
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			short iD = gWStrongHoldDataInfo.ID;
			// A short widens to double exactly, so an ID of 123 reaches Lua as the number 123.
			LuaDLL.lua_pushnumber(L, (double)iD);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names the field, so a failed read from Lua shows which field was
			// indexed.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ID on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			string name = gWStrongHoldDataInfo.Name;
			// Strings become Lua strings. Name and ObjectName are the two fields that take this
			// path.
			LuaDLL.lua_pushstring(L, name);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Name on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OccupyType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			EOccupyLock occupyType = gWStrongHoldDataInfo.OccupyType;
			// Enum fields go through ToLua.Push, while plain numeric fields are pushed with
			// lua_pushnumber.
			ToLua.Push(L, occupyType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OccupyType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OccupyDefualt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			EOccupyState occupyDefualt = gWStrongHoldDataInfo.OccupyDefualt;
			ToLua.Push(L, occupyDefualt);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index OccupyDefualt on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsView(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			bool isView = gWStrongHoldDataInfo.IsView;
			// Booleans map directly to Lua true or false.
			LuaDLL.lua_pushboolean(L, isView);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsView on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ViewType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			GWViewType viewType = gWStrongHoldDataInfo.ViewType;
			// The GWViewType values that Lua sees by name are registered in GWViewTypeWrap.
			ToLua.Push(L, viewType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ViewType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ViewRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			short viewRange = gWStrongHoldDataInfo.ViewRange;
			// The widening to double is exact for the whole short range, from -32768 to 32767.
			LuaDLL.lua_pushnumber(L, (double)viewRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ViewRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsSpeedUp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			bool isSpeedUp = gWStrongHoldDataInfo.IsSpeedUp;
			LuaDLL.lua_pushboolean(L, isSpeedUp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSpeedUp on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SpeedUpType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			GWSpeedUpType speedUpType = gWStrongHoldDataInfo.SpeedUpType;
			ToLua.Push(L, speedUpType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SpeedUpType on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SpeedUpNum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			short speedUpNum = gWStrongHoldDataInfo.SpeedUpNum;
			// This uses the same exact short-to-double widening as ID and ViewRange.
			LuaDLL.lua_pushnumber(L, (double)speedUpNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SpeedUpNum on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SpeedUpRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			short speedUpRange = gWStrongHoldDataInfo.SpeedUpRange;
			LuaDLL.lua_pushnumber(L, (double)speedUpRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index SpeedUpRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ObjectName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			string objectName = gWStrongHoldDataInfo.ObjectName;
			LuaDLL.lua_pushstring(L, objectName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ObjectName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PosX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			float posX = gWStrongHoldDataInfo.PosX;
			// A float widens to double without change, so a PosX of 1.1f reaches Lua as
			// 1.100000023841858 rather than 1.1.
			LuaDLL.lua_pushnumber(L, (double)posX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index PosX on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PosZ(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			float posZ = gWStrongHoldDataInfo.PosZ;
			LuaDLL.lua_pushnumber(L, (double)posZ);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index PosZ on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StrongholdRange(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			float strongholdRange = gWStrongHoldDataInfo.StrongholdRange;
			// This uses the same float-to-double widening as PosX and PosZ.
			LuaDLL.lua_pushnumber(L, (double)strongholdRange);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index StrongholdRange on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FortType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GWStrongHoldDataInfo gWStrongHoldDataInfo = (GWStrongHoldDataInfo)obj;
			GWFortType fortType = gWStrongHoldDataInfo.FortType;
			// This is the last registered field. A field added to Register needs a getter of this
			// shape with its own nil-index message.
			ToLua.Push(L, fortType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index FortType on a nil value");
		}
		return result;
	}
}
