/*
 * Registers SynData.SendPacket as a Lua class through ToLua, so Lua scripts can build an outgoing
 * packet, set its header fields, reach its BinaryWriter and content list, and get its serialized
 * bytes. Register binds every Lua name to a static callback that reads the Lua stack, works on the
 * C# object and returns how many values it pushed. Several Lua names differ from the C# members
 * they reach: m_PacketType is Id, m_RoomID is Src, m_GWUID is Dst, m_IsViewer is Status, Content
 * is colStream and writer is Writer.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using Object=UnityEngine.Object;

public class SynData_SendPacketWrap
{
	/// <summary>
	/// The names given here are the ones Lua sees, so renaming one changes the script-facing API
	/// even though the callbacks stay the same.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SynData.SendPacket), typeof(System.Object));
		L.RegFunction("GetBuffer", GetBuffer);
		L.RegFunction("Close", Close);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateSynData_SendPacket);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("m_PacketType", get_m_PacketType, set_m_PacketType);
		L.RegVar("m_RoomID", get_m_RoomID, set_m_RoomID);
		L.RegVar("m_GWUID", get_m_GWUID, set_m_GWUID);
		L.RegVar("m_IsViewer", get_m_IsViewer, set_m_IsViewer);
		L.RegVar("Content", get_Content, set_Content);
		L.RegVar("writer", get_writer, set_writer);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSynData_SendPacket(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Exactly four arguments are required and any other count raises a Lua error; the
			// arguments reach the constructor in stack order.
			if (count == 4)
			{
				ushort arg0 = (ushort)LuaDLL.luaL_checknumber(L, 1);
				ushort arg1 = (ushort)LuaDLL.luaL_checknumber(L, 2);
				ushort arg2 = (ushort)LuaDLL.luaL_checknumber(L, 3);
				// The fourth argument is cast to byte and the first three to ushort, dropping
				// fractions, so 2.9 becomes 2.
				byte arg3 = (byte)LuaDLL.luaL_checknumber(L, 4);
				SynData.SendPacket obj = new SynData.SendPacket(arg0, arg1, arg2, arg3);
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SynData.SendPacket.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuffer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)ToLua.CheckObject<SynData.SendPacket>(L, 1);
			// Lua's GetBuffer maps to Serialize, and the resulting byte array is pushed as the
			// single return value.
			byte[] o = obj.Serialize();
			ToLua.Push(L, o);
			return 1;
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
			// Close and Dispose both require exactly one argument, the packet itself; CheckObject
			// raises a Lua error if it is not a SendPacket.
			ToLua.CheckArgsCount(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)ToLua.CheckObject<SynData.SendPacket>(L, 1);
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
			SynData.SendPacket obj = (SynData.SendPacket)ToLua.CheckObject<SynData.SendPacket>(L, 1);
			// Dispose maps to Release, which is distinct from the Close call above.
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
		// Each getter takes the packet from stack slot 1 without a type check. A nil slot gives
		// null, the property read throws, and the catch reports the nil-index message naming the
		// field.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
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
	static int get_m_RoomID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			ushort ret = obj.Src;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_RoomID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_GWUID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			ushort ret = obj.Dst;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_GWUID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_IsViewer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			byte ret = obj.Status;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsViewer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Content(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			List<byte[]> ret = obj.colStream;
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Content on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_writer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			System.IO.BinaryWriter ret = obj.Writer;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index writer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_PacketType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			// Setters read the new value from stack slot 2; luaL_checknumber raises a Lua error
			// when that slot is not a number.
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
	static int set_m_RoomID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			ushort arg0 = (ushort)LuaDLL.luaL_checknumber(L, 2);
			obj.Src = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_RoomID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_GWUID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			ushort arg0 = (ushort)LuaDLL.luaL_checknumber(L, 2);
			obj.Dst = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_GWUID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_IsViewer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			// Status is a byte, so the number is cast to byte, dropping any fraction.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.Status = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index m_IsViewer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Content(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			// CheckObject with an explicit type raises a Lua error when slot 2 does not hold a
			// List<byte[]>.
			List<byte[]> arg0 = (List<byte[]>)ToLua.CheckObject(L, 2, typeof(List<byte[]>));
			obj.colStream = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Content on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_writer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			SynData.SendPacket obj = (SynData.SendPacket)o;
			// The generic CheckObject checks that slot 2 holds a BinaryWriter before it replaces
			// the packet's writer.
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)ToLua.CheckObject<System.IO.BinaryWriter>(L, 2);
			obj.Writer = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index writer on a nil value");
		}
	}
}
