/*
 * Exposes ClsPlayer to Lua through ToLua: Register declares the class and binds each Lua-visible
 * name to a static callback below. Every callback reads its arguments from the Lua stack at L,
 * calls the ClsPlayer, pushes any result and returns how many values it pushed. Exceptions are
 * caught in each callback and raised as Lua errors through toluaL_exception instead of crossing
 * into native code. Except for the constructor, argument 1 is the player; setters and
 * SetNavAreaMask read further values from argument 2 on.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class ClsPlayerWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket every RegFunction and RegVar call, with object as the
	/// Lua-side base type. NavCpt and PNavManager get a null setter, so Lua can read them but not
	/// assign them.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ClsPlayer), typeof(object));
		L.RegFunction("IsHoldFlag", IsHoldFlag);
		L.RegFunction("SetNavAreaMask", SetNavAreaMask);
		L.RegFunction("Dispose", Dispose);
		// Lua constructs players through ClsPlayer.New().
		L.RegFunction("New", _CreateClsPlayer);
		// Gives Lua's tostring a result through ToLua's generic conversion.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("name", get_name, set_name);
		L.RegVar("level", get_level, set_level);
		L.RegVar("vipLvl", get_vipLvl, set_vipLvl);
		L.RegVar("UID", get_UID, set_UID);
		L.RegVar("campID", get_campID, set_campID);
		L.RegVar("speed", get_speed, set_speed);
		L.RegVar("states", get_states, set_states);
		L.RegVar("gObj", get_gObj, set_gObj);
		L.RegVar("renderers", get_renderers, set_renderers);
		L.RegVar("IsVisible", get_IsVisible, set_IsVisible);
		L.RegVar("NavCpt", get_NavCpt, null);
		L.RegVar("PNavManager", get_PNavManager, null);
		L.EndClass();
	}

	/// <summary>
	/// Accepts only the zero-argument form: New() pushes a fresh ClsPlayer and returns 1, while
	/// New(5) or any other call with arguments raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateClsPlayer(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				ClsPlayer obj = new ClsPlayer();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ClsPlayer.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects exactly the player, as in player:IsHoldFlag(), and returns its bool result as one
	/// Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsHoldFlag(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)ToLua.CheckObject<ClsPlayer>(L, 1);
			bool b = clsPlayer.IsHoldFlag();
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes three arguments, as in player:SetNavAreaMask(mask, isClear): a string and a boolean
	/// after the player, each type-checked before the call; returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNavAreaMask(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ClsPlayer clsPlayer = (ClsPlayer)ToLua.CheckObject<ClsPlayer>(L, 1);
			string sMask = ToLua.CheckString(L, 2);
			bool isClear = LuaDLL.luaL_checkboolean(L, 3);
			clsPlayer.SetNavAreaMask(sMask, isClear);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards to ClsPlayer.Dispose with the player as the only argument, returning nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)ToLua.CheckObject<ClsPlayer>(L, 1);
			clsPlayer.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Shared accessor shape: obj is declared outside try so the catch can hand it to
	/// toluaL_exception, which reports the given 'nil value' message when argument 1 held no
	/// object. A non-ClsPlayer in argument 1 fails at the cast and is raised from the caught
	/// exception.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			string s = clsPlayer.name;
			LuaDLL.lua_pushstring(L, s);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
	}

	/// <summary>
	/// Same shape as get_name; level goes back to Lua as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_level(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int num = clsPlayer.level;
			LuaDLL.lua_pushinteger(L, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index level on a nil value");
		}
	}

	/// <summary>
	/// Same shape as get_level, for vipLvl.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vipLvl(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int num = clsPlayer.vipLvl;
			LuaDLL.lua_pushinteger(L, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index vipLvl on a nil value");
		}
	}

	/// <summary>
	/// UID is pushed as an integer like the other ids.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int uID = clsPlayer.UID;
			LuaDLL.lua_pushinteger(L, uID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index UID on a nil value");
		}
	}

	/// <summary>
	/// campID is pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_campID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int num = clsPlayer.campID;
			LuaDLL.lua_pushinteger(L, num);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index campID on a nil value");
		}
	}

	/// <summary>
	/// The float is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_speed(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			float speed = clsPlayer.speed;
			LuaDLL.lua_pushnumber(L, speed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index speed on a nil value");
		}
	}

	/// <summary>
	/// Pushed with PushSealed, as are gObj and NavCpt.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_states(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			List<ClsState> states = clsPlayer.states;
			ToLua.PushSealed(L, states);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index states on a nil value");
		}
	}

	/// <summary>
	/// Pushes whatever gObj holds, whether set from C# or through set_gObj.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			UnityEngine.GameObject gObj = clsPlayer.gObj;
			ToLua.PushSealed(L, gObj);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index gObj on a nil value");
		}
	}

	/// <summary>
	/// The Renderer array goes through ToLua's general Push overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renderers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			UnityEngine.Renderer[] renderers = clsPlayer.renderers;
			ToLua.Push(L, renderers);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index renderers on a nil value");
		}
	}

	/// <summary>
	/// IsVisible is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsVisible(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			bool isVisible = clsPlayer.IsVisible;
			LuaDLL.lua_pushboolean(L, isVisible);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsVisible on a nil value");
		}
	}

	/// <summary>
	/// Read-only from Lua: only this getter is registered for NavCpt.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NavCpt(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			UnityEngine.AI.NavMeshAgent navCpt = clsPlayer.NavCpt;
			ToLua.PushSealed(L, navCpt);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index NavCpt on a nil value");
		}
	}

	/// <summary>
	/// Read-only like NavCpt; PNavManager is pushed with ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PNavManager(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			NavManager pNavManager = clsPlayer.PNavManager;
			ToLua.Push(L, pNavManager);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index PNavManager on a nil value");
		}
	}

	/// <summary>
	/// Setter shape: the player is argument 1 and the new value argument 2; nothing is returned.
	/// The value is checked before assignment, so a rejected value leaves the field untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			string name = ToLua.CheckString(L, 2);
			clsPlayer.name = name;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
	}

	/// <summary>
	/// luaL_checknumber yields a double and the cast truncates toward zero, so level = 3.9 from Lua
	/// stores 3 and -2.5 stores -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_level(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			clsPlayer.level = level;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index level on a nil value");
		}
	}

	/// <summary>
	/// Same truncating conversion as set_level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vipLvl(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int vipLvl = (int)LuaDLL.luaL_checknumber(L, 2);
			clsPlayer.vipLvl = vipLvl;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index vipLvl on a nil value");
		}
	}

	/// <summary>
	/// UID is truncated the same way; a fractional id loses its fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int uID = (int)LuaDLL.luaL_checknumber(L, 2);
			clsPlayer.UID = uID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index UID on a nil value");
		}
	}

	/// <summary>
	/// campID is truncated to int like level.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_campID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			int campID = (int)LuaDLL.luaL_checknumber(L, 2);
			clsPlayer.campID = campID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index campID on a nil value");
		}
	}

	/// <summary>
	/// The double is narrowed to float, so digits past float precision are dropped.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speed(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			float speed = (float)LuaDLL.luaL_checknumber(L, 2);
			clsPlayer.speed = speed;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index speed on a nil value");
		}
	}

	/// <summary>
	/// CheckObject type-checks argument 2 as List&lt;ClsState&gt; before it replaces the whole
	/// list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_states(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			List<ClsState> states = (List<ClsState>)ToLua.CheckObject(L, 2, typeof(List<ClsState>));
			clsPlayer.states = states;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index states on a nil value");
		}
	}

	/// <summary>
	/// CheckObject type-checks argument 2 as a GameObject before assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gObj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			UnityEngine.GameObject gObj = (UnityEngine.GameObject)ToLua.CheckObject(L, 2, typeof(UnityEngine.GameObject));
			clsPlayer.gObj = gObj;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index gObj on a nil value");
		}
	}

	/// <summary>
	/// CheckObjectArray reads argument 2 as a Renderer array, which replaces the old one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_renderers(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			UnityEngine.Renderer[] renderers = ToLua.CheckObjectArray<UnityEngine.Renderer>(L, 2);
			clsPlayer.renderers = renderers;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index renderers on a nil value");
		}
	}

	/// <summary>
	/// luaL_checkboolean type-checks argument 2 before IsVisible is set.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsVisible(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClsPlayer clsPlayer = (ClsPlayer)obj;
			bool isVisible = LuaDLL.luaL_checkboolean(L, 2);
			clsPlayer.IsVisible = isVisible;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsVisible on a nil value");
		}
	}
}
