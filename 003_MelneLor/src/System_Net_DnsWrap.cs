/*
 * Exposes the static methods of System.Net.Dns to Lua as a library table named "Dns". Register
 * must be called once with a LuaState to bind each Lua name to its callback. Each callback reads
 * its arguments from the Lua stack, calls the matching Dns method, pushes one result and returns 1
 * as the count of Lua return values. Any .NET exception is turned into a Lua error by
 * toluaL_exception. In the async pairs, the IAsyncResult pushed by a Begin call is what Lua later
 * passes to the matching End call.
 */
using System;
using LuaInterface;

public class System_Net_DnsWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction call between BeginStaticLibs and EndStaticLibs adds an entry to the
		// "Dns" table, so EndStaticLibs has to come after the last registration.
		L.BeginStaticLibs("Dns");
		L.RegFunction("BeginGetHostAddresses", BeginGetHostAddresses);
		L.RegFunction("BeginGetHostEntry", BeginGetHostEntry);
		L.RegFunction("EndGetHostAddresses", EndGetHostAddresses);
		L.RegFunction("EndGetHostEntry", EndGetHostEntry);
		L.RegFunction("GetHostEntry", GetHostEntry);
		L.RegFunction("GetHostAddresses", GetHostAddresses);
		L.RegFunction("GetHostName", GetHostName);
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute lets native Lua code call this static method when ahead-of-time compiled, so
	/// each callback here carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BeginGetHostAddresses(IntPtr L)
	{
		try
		{
			// Exactly three Lua arguments are required: host name, callback delegate and a state
			// value.
			ToLua.CheckArgsCount(L, 3);
			System.String arg0 = ToLua.CheckString(L, 1);
			System.AsyncCallback arg1 = (System.AsyncCallback)ToLua.CheckDelegate<System.AsyncCallback>(L, 2);
			// The state argument is read with ToVarObject, so any Lua value is accepted, with no
			// type check.
			System.Object arg2 = ToLua.ToVarObject(L, 3);
			System.IAsyncResult o = System.Net.Dns.BeginGetHostAddresses(arg0, arg1, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BeginGetHostEntry(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Overloads are picked by runtime type, with IPAddress tested before string. A Lua
			// string such as "host" fails the first check and takes the second branch. The plain
			// ToObject reads are safe only because CheckTypes has already matched all three
			// arguments.
			if (count == 3 && TypeChecker.CheckTypes<System.Net.IPAddress, System.AsyncCallback, System.Object>(L, 1))
			{
				System.Net.IPAddress arg0 = (System.Net.IPAddress)ToLua.ToObject(L, 1);
				System.AsyncCallback arg1 = (System.AsyncCallback)ToLua.ToObject(L, 2);
				System.Object arg2 = ToLua.ToVarObject(L, 3);
				System.IAsyncResult o = System.Net.Dns.BeginGetHostEntry(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes<System.String, System.AsyncCallback, System.Object>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.AsyncCallback arg1 = (System.AsyncCallback)ToLua.ToObject(L, 2);
				System.Object arg2 = ToLua.ToVarObject(L, 3);
				System.IAsyncResult o = System.Net.Dns.BeginGetHostEntry(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Any other argument count or type combination raises a Lua error naming the
				// method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Net.Dns.BeginGetHostEntry");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EndGetHostAddresses(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// This must be the IAsyncResult returned earlier by BeginGetHostAddresses.
			System.IAsyncResult arg0 = (System.IAsyncResult)ToLua.CheckObject<System.IAsyncResult>(L, 1);
			System.Net.IPAddress[] o = System.Net.Dns.EndGetHostAddresses(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EndGetHostEntry(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// This must be the IAsyncResult returned earlier by BeginGetHostEntry.
			System.IAsyncResult arg0 = (System.IAsyncResult)ToLua.CheckObject<System.IAsyncResult>(L, 1);
			System.Net.IPHostEntry o = System.Net.Dns.EndGetHostEntry(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHostEntry(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Same dispatch as BeginGetHostEntry: one argument, tried first as an IPAddress and
			// then as a string.
			if (count == 1 && TypeChecker.CheckTypes<System.Net.IPAddress>(L, 1))
			{
				System.Net.IPAddress arg0 = (System.Net.IPAddress)ToLua.ToObject(L, 1);
				System.Net.IPHostEntry o = System.Net.Dns.GetHostEntry(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<System.String>(L, 1))
			{
				System.String arg0 = ToLua.ToString(L, 1);
				System.Net.IPHostEntry o = System.Net.Dns.GetHostEntry(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: System.Net.Dns.GetHostEntry");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHostAddresses(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckString raises a Lua error when the single argument is not a string.
			System.String arg0 = ToLua.CheckString(L, 1);
			System.Net.IPAddress[] o = System.Net.Dns.GetHostAddresses(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHostName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			System.String o = System.Net.Dns.GetHostName();
			// The host name goes back as a native Lua string rather than a wrapped object.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
