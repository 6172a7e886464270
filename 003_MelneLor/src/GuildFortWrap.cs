/*
 * Exposes the GuildFort component to Lua scripts through the ToLua binding layer. Register builds
 * a Lua class table for GuildFort on top of MonoBehaviour and binds each method wrapper and each
 * getter/setter pair under a Lua-visible name. Each wrapper reads the receiver from Lua stack slot
 * 1 and arguments from slot 2 onward, converts them to C# types, and calls the matching GuildFort
 * member. It then pushes any result and returns how many values it pushed. Exceptions inside a
 * wrapper are turned into Lua errors by toluaL_exception rather than escaping into the native Lua
 * runtime.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static glue with no state of its own; all data read or written lives on the GuildFort
/// instances handed in from Lua.
/// </summary>
public class GuildFortWrap
{
    /// <summary>
    /// BeginClass opens the class scope and EndClass closes it. Every RegFunction and RegVar below
    /// is attached to GuildFort only because it sits between those two calls.
    /// </summary>
    public static void Register(LuaState L)
	{
		// Giving MonoBehaviour as the base type lets Lua fall back to members bound for the base
		// class when a name is not found on GuildFort itself.
		L.BeginClass(typeof(GuildFort), typeof(UnityEngine.MonoBehaviour));
		// Each RegFunction maps a Lua-side name to the static wrapper of the same name below; only
		// the two metamethod entries use different names.
		L.RegFunction("Init", Init);
		L.RegFunction("SetLayer", SetLayer);
		L.RegFunction("ChangeCamp", ChangeCamp);
		L.RegFunction("SetWall", SetWall);
		L.RegFunction("GetObjByID", GetObjByID);
		L.RegFunction("FlagRefresh", FlagRefresh);
		L.RegFunction("GetGameObjectByName", GetGameObjectByName);
		L.RegFunction("ShowFortFxState", ShowFortFxState);
		L.RegFunction("RedActive", RedActive);
		L.RegFunction("BlueActive", BlueActive);
		L.RegFunction("GrayActive", GrayActive);
		L.RegFunction("RefreshActive", RefreshActive);
		L.RegFunction("DeliveryRefreshActive", DeliveryRefreshActive);
		L.RegFunction("FlagRefreshActive", FlagRefreshActive);
		L.RegFunction("FindCampPlayer", FindCampPlayer);
		// __eq makes Lua's == on two GuildFort userdata run op_Equality below instead of comparing
		// raw userdata identity.
		L.RegFunction("__eq", op_Equality);
		// __tostring reuses ToLua's shared op_ToString, so tostring(fort) in Lua gives the C#
		// object's string form.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar binds a field name to a getter and a setter: reading fort.m_ID runs get_m_ID and
		// assigning fort.m_ID runs set_m_ID. m_ID/ID and m_campID/CampID are bound as separate
		// pairs, each to its own GuildFort member.
		L.RegVar("m_ID", get_m_ID, set_m_ID);
		L.RegVar("m_campID", get_m_campID, set_m_campID);
		L.RegVar("m_info", get_m_info, set_m_info);
		L.RegVar("m_navMeshObs", get_m_navMeshObs, set_m_navMeshObs);
		L.RegVar("m_PlayerSlot", get_m_PlayerSlot, set_m_PlayerSlot);
		L.RegVar("WallObj", get_WallObj, set_WallObj);
		L.RegVar("RedFxObj", get_RedFxObj, set_RedFxObj);
		L.RegVar("BlueFxObj", get_BlueFxObj, set_BlueFxObj);
		L.RegVar("GrayFxObj", get_GrayFxObj, set_GrayFxObj);
		L.RegVar("RefreshFxObj", get_RefreshFxObj, set_RefreshFxObj);
		L.RegVar("DeliveryRefreshObj", get_DeliveryRefreshObj, set_DeliveryRefreshObj);
		L.RegVar("FlagRefreshObj", get_FlagRefreshObj, set_FlagRefreshObj);
		L.RegVar("PlayerSlot", get_PlayerSlot, set_PlayerSlot);
		L.RegVar("Name", get_Name, set_Name);
		L.RegVar("FortType", get_FortType, set_FortType);
		L.RegVar("ID", get_ID, set_ID);
		L.RegVar("FState", get_FState, set_FState);
		L.RegVar("CampID", get_CampID, set_CampID);
		L.RegVar("ViewDis", get_ViewDis, set_ViewDis);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code through a function
	/// pointer, which AOT targets such as IL2CPP require for Lua to invoke it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// The count includes the receiver in slot 1, so 2 means exactly one argument, as in
			// fort:Init(info). Any other count raises a Lua error before GuildFort.Init runs.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies that slot 1 holds a GuildFort and raises a Lua argument error
			// otherwise, so obj is correctly typed before the call.
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			GWStrongHoldDataInfo arg0 = (GWStrongHoldDataInfo)ToLua.CheckObject<GWStrongHoldDataInfo>(L, 2);
			obj.Init(arg0);
			// Returning 0 tells Lua that nothing was pushed, so the Lua call yields no values.
			return 0;
		}
		catch(Exception e)
		{
			// toluaL_exception converts the C# exception into a Lua error. A failure inside
			// GuildFort.Init therefore surfaces as a script error at the Lua call site.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// CheckString rejects a non-string value in slot 2 with a Lua argument error, so
			// obj.SetLayer always receives a string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetLayer(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeCamp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// Enums cross into C# as boxed objects. CheckObject with the enum type confirms that
			// slot 2 holds an EOccupyState, and the cast unboxes it.
			EOccupyState arg0 = (EOccupyState)ToLua.CheckObject(L, 2, typeof(EOccupyState));
			obj.ChangeCamp(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWall(IntPtr L)
	{
		try
		{
			// Three slots are expected: the fort, an integer and a boolean, as in fort:SetWall(2,
			// true).
			ToLua.CheckArgsCount(L, 3);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// luaL_checknumber returns a double, and the cast truncates toward zero, so a Lua
			// value of 3.7 becomes 3 and -2.5 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// luaL_checkboolean requires a boolean in slot 3, so the second argument cannot be
			// left out.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.SetWall(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetObjByID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// Truncated like the other integer arguments: GetObjByID(4.9) looks up 4.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.GameObject o = obj.GetObjByID(arg0);
			// PushSealed is ToLua's push for sealed types such as GameObject. The return value of
			// 1 tells Lua that exactly one result is on the stack.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FlagRefresh(IntPtr L)
	{
		try
		{
			// Only the receiver is expected, so calling fort:FlagRefresh() with any extra argument
			// fails the count check.
			ToLua.CheckArgsCount(L, 1);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			obj.FlagRefresh();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObjectByName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.GetGameObjectByName(arg0);
			// Works the same way as GetObjByID: the looked-up GameObject is pushed as the single
			// return value.
			ToLua.PushSealed(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFortFxState(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// The visual state arrives as a boxed FortFxState enum, which is checked and unboxed
			// in the same way as ChangeCamp's argument.
			FortFxState arg0 = (FortFxState)ToLua.CheckObject(L, 2, typeof(FortFxState));
			obj.ShowFortFxState(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RedActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// RedActive, BlueActive and GrayActive share one shape: the receiver plus one boolean,
			// forwarded unchanged to the GuildFort method of the same name.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.RedActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BlueActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.BlueActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GrayActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.GrayActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshActive(IntPtr L)
	{
		try
		{
			// Takes no argument beyond the receiver, unlike DeliveryRefreshActive, which requires
			// a boolean.
			ToLua.CheckArgsCount(L, 1);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			obj.RefreshActive();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeliveryRefreshActive(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// A missing or non-boolean second argument raises an error here, whereas the sibling
			// RefreshActive and FlagRefreshActive accept only the receiver.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.DeliveryRefreshActive(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FlagRefreshActive(IntPtr L)
	{
		try
		{
			// Like RefreshActive, this expects exactly one slot, the fort itself.
			ToLua.CheckArgsCount(L, 1);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			obj.FlagRefreshActive();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindCampPlayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GuildFort obj = (GuildFort)ToLua.CheckObject<GuildFort>(L, 1);
			// The numeric camp argument is truncated to int before the lookup, so 2.0 and 2.6 both
			// query camp 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.FindCampPlayer(arg0);
			// The bool result is pushed as a Lua boolean, so fort:FindCampPlayer(n) returns true
			// or false to the script.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject performs no type check, so any two Unity objects can be compared. A
			// non-Unity object in either slot fails the cast, and the catch turns that into a Lua
			// error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which compares the underlying engine
			// objects and treats destroyed objects as null. Two destroyed objects therefore
			// compare equal.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_ID(IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever came from slot 1 to
		// toluaL_exception together with the nil-index message.
		object o = null;
		try
		{
			// Getters use ToObject rather than CheckObject, so the receiver is not type-checked up
			// front. A nil receiver leaves obj null and the member read throws, a wrong type fails
			// the cast, and both cases land in the catch.
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			int ret = obj.m_ID;
			// lua_pushinteger hands the int to Lua as an integer-valued number.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_campID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			int ret = obj.m_campID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_campID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_info(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			GWStrongHoldDataInfo ret = obj.m_info;
			// GWStrongHoldDataInfo goes through the general PushObject, while the GameObject and
			// NavMeshObstacle members use PushSealed.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_info on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_navMeshObs(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.AI.NavMeshObstacle ret = obj.m_navMeshObs;
			// NavMeshObstacle is pushed with PushSealed, the same push used for the GameObject
			// fields.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_navMeshObs on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_PlayerSlot(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.m_PlayerSlot;
			// All GameObject getters from here through get_PlayerSlot follow this pattern and
			// differ only in which GuildFort member they read.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PlayerSlot on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.WallObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WallObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RedFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.RedFxObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RedFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlueFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.BlueFxObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BlueFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GrayFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.GrayFxObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GrayFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefreshFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.RefreshFxObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RefreshFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeliveryRefreshObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.DeliveryRefreshObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DeliveryRefreshObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FlagRefreshObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.FlagRefreshObj;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FlagRefreshObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerSlot(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject ret = obj.PlayerSlot;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerSlot on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			string ret = obj.Name;
			// The Name string is pushed as a Lua string with lua_pushstring.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FortType(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			GWFortType ret = obj.FortType;
			// ToLua.Push with an enum value pushes it in ToLua's enum form, which is the form
			// set_FortType reads back through CheckObject.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FortType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			int ret = obj.ID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FState(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			FortState ret = obj.FState;
			// FState is pushed the same way as FortType, so Lua receives an enum object rather
			// than a plain number.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CampID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			int ret = obj.CampID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CampID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ViewDis(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			float ret = obj.ViewDis;
			// The float is widened to a Lua number, which is exact, so no precision is lost on the
			// way out.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ViewDis on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_ID(IntPtr L)
	{
		object o = null;
		try
		{
			// Setters read the receiver from slot 1 and the new value from slot 2, which Lua's
			// assignment fort.m_ID = v supplies. They return 0 because an assignment produces no
			// value.
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// Truncated like the method arguments: assigning 7.9 stores 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_ID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_ID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_campID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// Writes only m_campID; the separately bound CampID is set through set_CampID.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.m_campID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_campID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_info(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// The generic CheckObject rejects a slot-2 value of another type before the field is
			// overwritten.
			GWStrongHoldDataInfo arg0 = (GWStrongHoldDataInfo)ToLua.CheckObject<GWStrongHoldDataInfo>(L, 2);
			obj.m_info = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_info on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_navMeshObs(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// The Type-based CheckObject checks slot 2 against NavMeshObstacle, and a mismatched
			// value raises an error before the field changes.
			UnityEngine.AI.NavMeshObstacle arg0 = (UnityEngine.AI.NavMeshObstacle)ToLua.CheckObject(L, 2, typeof(UnityEngine.AI.NavMeshObstacle));
			obj.m_navMeshObs = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_navMeshObs on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_PlayerSlot(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// The GameObject setters from here through set_PlayerSlot share this check-then-assign
			// pattern and differ only in the member written.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.m_PlayerSlot = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PlayerSlot on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WallObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.WallObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WallObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RedFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.RedFxObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RedFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BlueFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.BlueFxObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BlueFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GrayFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.GrayFxObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index GrayFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RefreshFxObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.RefreshFxObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index RefreshFxObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeliveryRefreshObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.DeliveryRefreshObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index DeliveryRefreshObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FlagRefreshObj(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.FlagRefreshObj = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FlagRefreshObj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerSlot(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			obj.PlayerSlot = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index PlayerSlot on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// CheckString rejects a non-string value, so Name is never assigned a value of another
			// type from Lua.
			string arg0 = ToLua.CheckString(L, 2);
			obj.Name = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Name on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FortType(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// The new fort type must arrive as a boxed GWFortType, matching what get_FortType
			// pushes.
			GWFortType arg0 = (GWFortType)ToLua.CheckObject(L, 2, typeof(GWFortType));
			obj.FortType = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FortType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FState(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// This is checked and unboxed like the other enum setters and method arguments.
			FortState arg0 = (FortState)ToLua.CheckObject(L, 2, typeof(FortState));
			obj.FState = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index FState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CampID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// Writes only CampID and truncates like the other integer setters, so assigning 3.9
			// stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CampID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CampID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ViewDis(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GuildFort obj = (GuildFort)o;
			// luaL_checknumber returns a double and the cast narrows it to float, so 0.1 is stored
			// as the nearest float, about 0.1000000015. get_ViewDis then returns that widened
			// value rather than the original 0.1.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ViewDis = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ViewDis on a nil value");
		}
	}
}
