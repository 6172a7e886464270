/*
 * Registers SynData.ReceivePacket as a Lua class through ToLua. Register binds each Lua name to a
 * static callback. Each callback reads its arguments from the Lua stack, acts on the C# object and
 * returns the number of values it pushed back. The Lua field m_PacketType is backed by the Id
 * property and reader by Reader, so the Lua names and the C# names differ.
 */
using System;
using LuaInterface;
using Object=UnityEngine.Object;

/// <summary>
/// Exposes SynData.ReceivePacket to Lua as a class with New, Close, Dispose and the m_PacketType and
/// reader fields.
/// </summary>
public class SynData_RevPacketWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar call has
	/// to stay between them; __tostring reuses the generic ToLua formatter.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SynData.ReceivePacket), typeof(System.Object));
		L.RegFunction("Close", Close);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSynData_RevPacket);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("m_PacketType", get_m_PacketType, set_m_PacketType);
		L.RegVar("reader", get_reader, set_reader);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSynData_RevPacket(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the one-argument form taking a byte array is accepted; any other argument count
			// raises a Lua error rather than building an object.
			if (count == 1)
			{
				byte[] arg0 = ToLua.CheckByteBuffer(L, 1);
				SynData.ReceivePacket obj = new SynData.ReceivePacket(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SynData.ReceivePacket.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SynData.ReceivePacket obj = (SynData.ReceivePacket)ToLua.CheckObject<SynData.ReceivePacket>(L, 1);
			obj.Close();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SynData.ReceivePacket obj = (SynData.ReceivePacket)ToLua.CheckObject<SynData.ReceivePacket>(L, 1);
			// Lua's Dispose calls Release on the packet, while Close above calls the packet's
			// Close method.
			obj.Release();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_PacketType(IntPtr L)
	{
		// o is declared before the try so the handler can pass whatever was fetched. When the
		// first argument is nil, the cast yields null, reading Id throws, and the handler reports
		// the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.ReceivePacket obj = (SynData.ReceivePacket)o;
			ushort ret = obj.Id;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PacketType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reader(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.ReceivePacket obj = (SynData.ReceivePacket)o;
			System.IO.BinaryReader ret = obj.Reader;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index reader on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_PacketType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.ReceivePacket obj = (SynData.ReceivePacket)o;
			// The Lua number is cast to ushort, dropping any fraction, so 3.7 is stored as 3.
			ushort arg0 = (ushort)LuaDLL.luaL_checknumber(L, 2);
			obj.Id = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_PacketType on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reader(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.ReceivePacket obj = (SynData.ReceivePacket)o;
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)ToLua.CheckObject<System.IO.BinaryReader>(L, 2);
			obj.Reader = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index reader on a nil value");
		}
	}
}
