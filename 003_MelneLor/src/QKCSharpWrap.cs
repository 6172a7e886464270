/*
 * Binds QKCSharp to Lua. New builds an instance only when called with no arguments. Foreach checks
 * for a table and a function before handing both to QKCSharp.Foreach.
 */
using System;
using LuaInterface;

public class QKCSharpWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(QKCSharp), typeof(System.Object), null);
		L.RegFunction("Foreach", new LuaCSFunction(Foreach));
		L.RegFunction("New", new LuaCSFunction(_CreateQKCSharp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateQKCSharp(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Any argument count other than zero raises a Lua error instead of constructing an
			// instance.
			if (count == 0)
			{
				QKCSharp obj = new QKCSharp();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: QKCSharp.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Foreach(IntPtr L)
	{
		try
		{
			// Foreach is static, so there is no self argument: it takes exactly two arguments, a
			// table and then a function.
			ToLua.CheckArgsCount(L, 2);
			LuaTable arg0 = ToLua.CheckLuaTable(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			QKCSharp.Foreach(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
