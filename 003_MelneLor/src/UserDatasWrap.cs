/*
 * Exposes the static UserDatas calls to Lua through tolua. Register declares the class and binds
 * each Lua name to a callback. Each callback checks its arguments on the Lua stack, forwards to
 * UserDatas, pushes any result and hands exceptions to toluaL_exception. Register must run on a
 * LuaState before Lua code can reach these functions.
 */
using System;
using LuaInterface;

public class UserDatasWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UserDatas), typeof(System.Object), null);
		L.RegFunction("UpdateAllUserDate", UpdateAllUserDate);
		L.RegFunction("SetUserData", SetUserData);
		L.RegFunction("GetUserData", GetUserData);
		L.RegFunction("ToEvaluateUsGame", ToEvaluateUsGame);
		L.RegFunction("SetQuality", SetQuality);
		L.RegFunction("New", _CreateUserDatas);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUserDatas(IntPtr L)
	{
		try
		{
			// New accepts no arguments; any argument on the stack makes it raise a Lua error
			// instead of building an object.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				
				UserDatas obj = new UserDatas();
				ToLua.PushObject(L, obj);
				return 1;
				
			}
			
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UserDatas.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateAllUserDate(IntPtr L)
	{
		try
		{
			// The wrapped methods are static, so stack slot 1 holds the key itself, not an
			// instance.
			ToLua.CheckArgsCount(L, 1);
			string key = ToLua.CheckString(L, 1);
			UserDatas.UpdateAllUserDate(key);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUserData(IntPtr L)
	{
		try
		{
			// Exactly two string arguments are required: the key first, the value second.
			ToLua.CheckArgsCount(L, 2);
			string key = ToLua.CheckString(L, 1);
			string v = ToLua.CheckString(L, 2);
			UserDatas.SetUserData(key, v);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUserData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string key = ToLua.CheckString(L, 1);
			string str = UserDatas.GetUserData(key);
			// Returning 1 tells Lua that one value, the looked-up string, was pushed.
			LuaDLL.lua_pushstring(L, str);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToEvaluateUsGame(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UserDatas.ToEvaluateUsGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetQuality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string key = ToLua.CheckString(L, 1);
			UserDatas.SetQuality(key);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
