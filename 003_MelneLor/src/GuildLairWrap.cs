/*
 * Exposes GuildLair to Lua through LuaInterface. Register declares the class with MonoBehaviour as
 * its base, plus an equality metamethod, a tostring metamethod and a ParentFort property backed by
 * getter and setter callbacks. Each callback reads its arguments from the Lua stack and returns
 * how many values it pushed. Any exception is turned into a Lua error.
 */
using System;
using LuaInterface;

public class GuildLairWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GuildLair), typeof(UnityEngine.MonoBehaviour),null);
		L.RegFunction("__eq", new LuaCSFunction(GuildLairWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("ParentFort", new LuaCSFunction(GuildLairWrap.get_ParentFort), new LuaCSFunction(GuildLairWrap.set_ParentFort));
		L.EndClass();
		return;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object o = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object o2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, so a destroyed object compares equal to
			// null.
			bool b = o == o2;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ParentFort(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GuildLair guildLair = (GuildLair)obj;
			GuildFort parentFort = guildLair.ParentFort;
			ToLua.Push(L, (UnityEngine.Object)parentFort);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ParentFort on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ParentFort(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GuildLair guildLair = (GuildLair)obj;
			// CheckObject validates that the second argument is a GuildFort before it is assigned;
			// the setter pushes nothing and returns 0.
			GuildFort parentFort = (GuildFort)ToLua.CheckObject<GuildFort>(L, 2);
			guildLair.ParentFort = parentFort;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index ParentFort on a nil value");
		}
		return result;
	}
}
