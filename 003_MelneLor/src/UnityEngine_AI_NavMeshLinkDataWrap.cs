/*
 * Exposes the NavMeshLinkData struct to Lua through the ToLua binding layer. Register builds a
 * class table for the type with a New constructor, a __tostring metamethod and seven read/write
 * properties, each backed by a static callback that receives the raw Lua state. Getters read the
 * struct from stack slot 1, push one field and return 1. Setters read the new value from slot 2,
 * assign it to a local copy, and write that copy back into slot 1. Every accessor catches
 * exceptions and hands them to toluaL_exception along with whatever object slot 1 held.
 */
using System;
using LuaInterface;

public class UnityEngine_AI_NavMeshLinkDataWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call below must sit between this BeginClass and the
		// EndClass that closes the class table.
		L.BeginClass(typeof(UnityEngine.AI.NavMeshLinkData), null);
		// New ignores its arguments, so a new link starts as the default struct: both positions at
		// the origin, zero width and cost modifier, bidirectional false, and area and agent type
		// ID 0.
		L.RegFunction("New", new LuaCSFunction(_CreateUnityEngine_AI_NavMeshLinkData));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("startPosition", new LuaCSFunction(get_startPosition), new LuaCSFunction(set_startPosition));
		L.RegVar("endPosition", new LuaCSFunction(get_endPosition), new LuaCSFunction(set_endPosition));
		L.RegVar("costModifier", new LuaCSFunction(get_costModifier), new LuaCSFunction(set_costModifier));
		L.RegVar("bidirectional", new LuaCSFunction(get_bidirectional), new LuaCSFunction(set_bidirectional));
		L.RegVar("width", new LuaCSFunction(get_width), new LuaCSFunction(set_width));
		L.RegVar("area", new LuaCSFunction(get_area), new LuaCSFunction(set_area));
		L.RegVar("agentTypeID", new LuaCSFunction(get_agentTypeID), new LuaCSFunction(set_agentTypeID));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_AI_NavMeshLinkData(IntPtr L)
	{
		// Returning 1 tells Lua that one value, the boxed default struct, was pushed.
		ToLua.PushValue(L, default(UnityEngine.AI.NavMeshLinkData));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_startPosition(IntPtr L)
	{
		// Declared outside the try block so the catch can still pass whatever was read, possibly
		// null, to the error report.
		object t = null;

		try
		{
			// Slot 1 holds the value the property is accessed on; if it is nil or another type,
			// the unboxing cast on the next line throws and the catch reports it.
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			UnityEngine.Vector3 ret = o.startPosition;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The callback returns toluaL_exception's result instead of a result count of its own.
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index startPosition on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_endPosition(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			UnityEngine.Vector3 ret = o.endPosition;
			// Vector3 goes through ToLua.Push rather than a raw LuaDLL push, since it is not a
			// plain Lua number or boolean.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index endPosition on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_costModifier(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			float ret = o.costModifier;
			// The float widens to a Lua number without loss.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index costModifier on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bidirectional(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			bool ret = o.bidirectional;
			// The field becomes a native Lua boolean, not a wrapped object.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index bidirectional on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_width(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			float ret = o.width;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index width on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_area(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			int ret = o.area;
			// Area is pushed as an integer, matching the int read back by set_area.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index area on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_agentTypeID(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			int ret = o.agentTypeID;
			// Same integer push as area, for the agent type ID.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index agentTypeID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_startPosition(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			// Unboxing copies the struct, so o is a separate value from the one Lua holds until it
			// is written back.
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			UnityEngine.Vector3 ret = ToLua.ToVector3(L, 2);

			o.startPosition = ret;
			// Without SetBack the assignment would change only the local copy and the Lua-side
			// value would keep its old startPosition.
			ToLua.SetBack(L, 1, o);
			// Setters push nothing, so they report zero results.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index startPosition on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_endPosition(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			// Slot 2 carries the new value, read as a Vector3 before it is stored on the copy.
			UnityEngine.Vector3 ret = ToLua.ToVector3(L, 2);

			o.endPosition = ret;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index endPosition on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_costModifier(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			// luaL_checknumber raises a Lua error if slot 2 is not a number; the double is then
			// narrowed to float.
			float ret = (float)LuaDLL.luaL_checknumber(L, 2);

			o.costModifier = ret;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index costModifier on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bidirectional(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			// A non-boolean in slot 2 is rejected by luaL_checkboolean instead of being coerced.
			bool ret = LuaDLL.luaL_checkboolean(L, 2);

			o.bidirectional = ret;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index bidirectional on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_width(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			float ret = (float)LuaDLL.luaL_checknumber(L, 2);

			o.width = ret;
			// Each setter writes back the same way as set_startPosition.
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index width on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_area(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			// The cast truncates toward zero, so 2.7 stores area 2 and -1.5 stores -1.
			int ret = (int)LuaDLL.luaL_checknumber(L, 2);

			o.area = ret;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index area on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_agentTypeID(IntPtr L)
	{
		object t = null;

		try
		{
			t = ToLua.ToObject(L, 1);
			UnityEngine.AI.NavMeshLinkData o = (UnityEngine.AI.NavMeshLinkData)t;
			// Truncates the same way as set_area, so 3.9 becomes agent type ID 3.
			int ret = (int)LuaDLL.luaL_checknumber(L, 2);

			o.agentTypeID = ret;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, t, "attempt to index agentTypeID on a nil value");
		}
	}
}
