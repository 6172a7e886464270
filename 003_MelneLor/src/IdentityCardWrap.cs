/*
 * Registers IdentityCard with the ToLua runtime as a MonoBehaviour subclass. It exposes
 * SetIdentity, equality, tostring, and readable and writable identity and Detail fields. Each
 * callback reads its arguments from the Lua stack and returns how many values it pushed. It turns
 * any C# exception into a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class IdentityCardWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(IdentityCard), typeof(MonoBehaviour));
		L.RegFunction("SetIdentity", IdentityCardWrap.SetIdentity);
		L.RegFunction("__eq", IdentityCardWrap.op_Equality);
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("identity", new LuaCSFunction(IdentityCardWrap.get_identity), new LuaCSFunction(IdentityCardWrap.set_identity));
		L.RegVar("Detail", new LuaCSFunction(IdentityCardWrap.get_Detail), new LuaCSFunction(IdentityCardWrap.set_Detail));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetIdentity(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required: the card as self, and the identity number.
			ToLua.CheckArgsCount(L, 2);
			IdentityCard identityCard = (IdentityCard)ToLua.CheckObject<IdentityCard>(L, 1);
			// luaL_checknumber raises a Lua error for a non-number, and the cast truncates a
			// fractional value, so 2.9 becomes 2.
			int num = (int)LuaDLL.luaL_checknumber(L, 2);
			identityCard.SetIdentity(num);
			// Returns 0 because this call pushes nothing back to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The operands are compared as UnityEngine.Object, whose overloaded equality also
			// treats a destroyed object as equal to null.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			// One boolean result is left on the stack for Lua's __eq.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_identity(IntPtr L)
	{
		// obj is declared outside the try so the handler gets whatever was read, which is null
		// when self is nil.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IdentityCard identityCard = (IdentityCard)obj;
			IdentityType identity = identityCard.identity;
			// The enum goes through ToLua.Push, which reaches the push hook that IdentityTypeWrap
			// installs once it is registered.
			ToLua.Push(L, identity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index identity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Detail(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IdentityCard identityCard = (IdentityCard)obj;
			string detail = identityCard.Detail;
			LuaDLL.lua_pushstring(L, detail);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Detail on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_identity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IdentityCard identityCard = (IdentityCard)obj;
			IdentityType identity = (IdentityType)ToLua.CheckObject(L, 2, typeof(IdentityType));
			identityCard.identity = identity;
			// Setters push nothing, so they return 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index identity on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Detail(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IdentityCard identityCard = (IdentityCard)obj;
			string detail = ToLua.CheckString(L, 2);
			identityCard.Detail = detail;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index Detail on a nil value");
		}
		return result;
	}
}
