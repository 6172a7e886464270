/*
 * Exposes PacketLoader to Lua scripts through the ToLua binding layer. Register declares the class
 * with a static factory, instance methods, a __tostring handler and three read-only properties,
 * each backed by a static callback below. Each callback reads its arguments from the Lua stack,
 * calls the matching PacketLoader member, pushes any result and returns how many values it pushed.
 * C# exceptions are turned into Lua errors rather than escaping into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class PacketLoaderWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PacketLoader), typeof(System.Object));
		L.RegFunction("BuildLoader", BuildLoader);
		L.RegFunction("AddPackets", AddPackets);
		L.RegFunction("UnLoad", UnLoad);
		L.RegFunction("UnLoadPacket", UnLoadPacket);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Passing null as the setter makes Ready, HasError and Progress read-only from Lua.
		L.RegVar("Ready", get_Ready, null);
		L.RegVar("HasError", get_HasError, null);
		L.RegVar("Progress", get_Progress, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native Lua callback so it can be invoked from unmanaged
	/// code.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuildLoader(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// The overload is chosen by argument count. One argument is the name list alone. Two
			// puts a PackType before the list. Three also passes any Lua value as the last
			// argument. For example, BuildLoader(type, names) takes the count == 2 branch.
			if (count == 1)
			{
				List<System.String> arg0 = (List<System.String>)ToLua.CheckObject(L, 1, typeof(List<System.String>));
				PacketLoader o = PacketLoader.BuildLoader(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 2)
			{
				PackType arg0 = (PackType)ToLua.CheckObject(L, 1, typeof(PackType));
				List<System.String> arg1 = (List<System.String>)ToLua.CheckObject(L, 2, typeof(List<System.String>));
				PacketLoader o = PacketLoader.BuildLoader(arg0, arg1);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3)
			{
				PackType arg0 = (PackType)ToLua.CheckObject(L, 1, typeof(PackType));
				List<System.String> arg1 = (List<System.String>)ToLua.CheckObject(L, 2, typeof(List<System.String>));
				object arg2 = ToLua.ToVarObject(L, 3);
				PacketLoader o = PacketLoader.BuildLoader(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			// Any other count, including zero, raises a Lua error.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: PacketLoader.BuildLoader");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddPackets(IntPtr L)
	{
		try
		{
			// The count is three because the instance sits in slot 1, ahead of the PackType and
			// the list.
			ToLua.CheckArgsCount(L, 3);
			PacketLoader obj = (PacketLoader)ToLua.CheckObject<PacketLoader>(L, 1);
			PackType arg0 = (PackType)ToLua.CheckObject(L, 2, typeof(PackType));
			List<System.String> arg1 = (List<System.String>)ToLua.CheckObject(L, 3, typeof(List<System.String>));
			obj.AddPackets(arg0, arg1);
			// Returning 0 tells Lua that nothing was pushed back.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnLoad(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PacketLoader obj = (PacketLoader)ToLua.CheckObject<PacketLoader>(L, 1);
			obj.UnLoad();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnLoadPacket(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PacketLoader obj = (PacketLoader)ToLua.CheckObject<PacketLoader>(L, 1);
			// Slot 2 holds the single packet name passed to UnLoadPacket.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.UnLoadPacket(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Ready(IntPtr L)
	{
		object o = null;
		try
		{
			// ToObject does no type check, so a wrong receiver fails at the cast inside the try.
			o = ToLua.ToObject(L, 1);
			PacketLoader obj = (PacketLoader)o;
			bool ret = obj.Ready;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If slot 1 holds no object, o stays null, which is the case this message describes.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Ready on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HasError(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			PacketLoader obj = (PacketLoader)o;
			bool ret = obj.HasError;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index HasError on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Progress(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			PacketLoader obj = (PacketLoader)o;
			float ret = obj.Progress;
			// The float Progress is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Progress on a nil value");
		}
	}
}
