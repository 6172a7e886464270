/// <summary>
/// Exposes System.IO.BinaryWriter to Lua scripts through ToLua. Register declares the class on a
/// LuaState and binds each Lua name to one of the static callbacks here. Each callback reads its
/// arguments from the Lua stack, calls the matching BinaryWriter member and pushes any result back.
/// It returns the number of values it pushed. Any .NET exception is caught and passed to
/// toluaL_exception, so Lua sees an error instead of a managed throw. Register has to run on a
/// state before scripts there can use New, Write or the other bound names.
/// </summary>
public class System_IO_BinaryWriterWrap
{
	public System_IO_BinaryWriterWrap(){}

	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket every registration for the type, with object given as
		// its base type.
		L.BeginClass(typeof(System.IO.BinaryWriter), typeof(object), null);
		L.RegFunction("Close", (LuaInterface.LuaCSFunction)Close);
		L.RegFunction("Flush", (LuaInterface.LuaCSFunction)Flush);
		L.RegFunction("Seek", (LuaInterface.LuaCSFunction)Seek);
		L.RegFunction("Write", (LuaInterface.LuaCSFunction)Write);
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateSystem_IO_BinaryWriter);
		// Makes Lua's tostring on a writer go through ToLua.op_ToString.
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// Null and BaseStream get a getter and a null setter, so Lua can read these properties but
		// has no way to assign them.
		L.RegVar("Null", (LuaInterface.LuaCSFunction)get_Null, null);
		L.RegVar("BaseStream", (LuaInterface.LuaCSFunction)get_BaseStream, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSystem_IO_BinaryWriter(System.IntPtr L)
	{
		try
		{
			// The argument count alone picks the constructor. One argument calls
			// BinaryWriter(Stream) and two call BinaryWriter(Stream, Encoding). CheckObject still
			// validates each argument's type.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				System.IO.Stream arg0 = (System.IO.Stream)LuaInterface.ToLua.CheckObject<System.IO.Stream>(L, 1);
				System.IO.BinaryWriter obj = new System.IO.BinaryWriter(arg0);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
			else if (count == 2)
			{
				System.IO.Stream arg0 = (System.IO.Stream)LuaInterface.ToLua.CheckObject<System.IO.Stream>(L, 1);
				System.Text.Encoding arg1 = (System.Text.Encoding)LuaInterface.ToLua.CheckObject<System.Text.Encoding>(L, 2);
				System.IO.BinaryWriter obj = new System.IO.BinaryWriter(arg0, arg1);
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
			else
			{
				// Any other count, including zero, ends in a Lua error with this message rather
				// than a managed exception.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.IO.BinaryWriter.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		try
		{
			// A Lua method call such as w:Close() passes the writer itself as argument 1, so
			// exactly one argument is required here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
			obj.Close();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Flush(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
			obj.Flush();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Seek(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
			// The Lua number is cast to int, which drops any fraction, so 3.7 becomes an offset of
			// 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The SeekOrigin argument is fetched as a boxed enum through the type-based
			// CheckObject overload and then unboxed.
			System.IO.SeekOrigin arg1 = (System.IO.SeekOrigin)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.IO.SeekOrigin));
			long o = obj.Seek(arg0, arg1);
            // Seek returns a long position, which is pushed with tolua_pushint64 instead of as a
            // plain Lua number.
            LuaInterface.LuaDLL.tolua_pushint64(L, o);
            return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Write(System.IntPtr L)
	{
		try
		{
			// Overloads are tried in a fixed order on the count and on the type of argument 2. The
			// first check that passes wins, so the order of these tests decides which Write runs
			// when a value fits more than one check. A count of 2 means the writer plus one value.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes<string>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<double>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				double arg0 = (double)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<long>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				long arg0 = (long)LuaInterface.LuaDLL.tolua_toint64(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<char[]>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				char[] arg0 = LuaInterface.ToLua.CheckCharBuffer(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<bool>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				// lua_toboolean converts the value at index 2 to a bool for the Write(bool)
				// overload.
				bool arg0 = LuaInterface.LuaDLL.lua_toboolean(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<byte[]>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes<ulong>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				ulong arg0 = (ulong)LuaInterface.LuaDLL.tolua_touint64(L, 2);
				obj.Write(arg0);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes<byte[], int, int>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				// The index and count are read with lua_tonumber and cast to int, which truncates
				// any fraction.
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.Write(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes<char[], int, int>(L, 2))
			{
				System.IO.BinaryWriter obj = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 1);
				char[] arg0 = LuaInterface.ToLua.CheckCharBuffer(L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.Write(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Reached for any other count, or when no type check matches the arguments.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: System.IO.BinaryWriter.Write");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Null(System.IntPtr L)
	{
		try
		{
			// Pushes the static BinaryWriter.Null instance. This getter reads no arguments.
			LuaInterface.ToLua.PushObject(L, System.IO.BinaryWriter.Null);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BaseStream(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can hand the object it read to
		// toluaL_exception. When that object is nil, the error reads as an attempt to index
		// BaseStream on a nil value.
		object o = null;

		try
		{
			// ToObject does no type check, so a value that is not a BinaryWriter fails at the cast
			// on the next line and is reported through the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.IO.BinaryWriter obj = (System.IO.BinaryWriter)o;
			System.IO.Stream ret = obj.BaseStream;
            LuaInterface.ToLua.PushObject(L, ret);
            return 1;
        }
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index BaseStream on a nil value");
		}
	}
}
