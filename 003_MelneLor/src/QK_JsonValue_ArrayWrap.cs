/// <summary>
/// Exposes QK_JsonValue_Array to Lua through ToLua. Register declares the class and binds each
/// Lua-visible name to one of the static callbacks. Each callback reads the receiver from stack
/// index 1 and its arguments from the following indices, then calls the matching instance member.
/// It pushes any result and returns how many values it pushed. Each callback catches .NET
/// exceptions and turns them into Lua errors with toluaL_exception, so they do not unwind through
/// the native Lua runtime. Register must run on a LuaState before scripts can call New or any bound
/// member.
/// </summary>
public class QK_JsonValue_ArrayWrap
{
	/// <summary>
	/// The attribute lets the native Lua runtime call this static method when code is compiled
	/// ahead of time; every callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateQK_JsonValue_Array(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object. New() returns an empty array, while
			// New(x) raises the error below.
			if (count == 0)
			{
				QK_JsonValue_Array obj = new QK_JsonValue_Array();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: QK_JsonValue_Array.New");
			}
		}
		catch (System.Exception e)
		{
			// Any exception thrown while building or pushing becomes a Lua error instead of
			// escaping into native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    /// <summary>
    /// 注册函数和类。
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
	{
		// Passing QK_JsonMultipleValue as the base type lets the Lua class inherit the members
		// registered for that base.
		L.BeginClass(typeof(QK_JsonValue_Array), typeof(QK_JsonMultipleValue), null);
		L.RegFunction("GetValueType", new LuaInterface.LuaCSFunction(GetValueType));
		L.RegFunction("addValue", new LuaInterface.LuaCSFunction(addValue));
		L.RegFunction("addStrValue", new LuaInterface.LuaCSFunction(addStrValue));
		L.RegFunction("RemoveAt", new LuaInterface.LuaCSFunction(RemoveAt));
		L.RegFunction("GetEnumerator", new LuaInterface.LuaCSFunction(GetEnumerator));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(Clear));
		L.RegFunction("Clone", new LuaInterface.LuaCSFunction(Clone));
		L.RegFunction("WriteToBinary", new LuaInterface.LuaCSFunction(WriteToBinary));
		L.RegFunction("FillWithBinary", new LuaInterface.LuaCSFunction(FillWithBinary));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateQK_JsonValue_Array));
		// Mapping the __tostring metamethod makes tostring(arr) in Lua use ToLua's string
		// conversion of the wrapped object.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// A null setter makes DebugView and Count read-only from Lua.
		L.RegVar("DebugView", new LuaInterface.LuaCSFunction(get_DebugView), null);
		L.RegVar("Count", new LuaInterface.LuaCSFunction(get_Count), null);
		// Every registration between BeginClass and EndClass belongs to QK_JsonValue_Array.
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetValueType(System.IntPtr L)
	{
		try
		{
			// Exactly one stack value is allowed, the receiver, as supplied by a colon call such
			// as arr:GetValueType().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			QK_JsonValue.VTYPE o = obj.GetValueType();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int addValue(System.IntPtr L)
	{
		try
		{
			// The stack must hold the receiver, a string and a QK_JsonValue. Nothing is pushed, so
			// the callback returns 0.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			QK_JsonValue arg1 = (QK_JsonValue)LuaInterface.ToLua.CheckObject<QK_JsonValue>(L, 3);
			obj.addValue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int addStrValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.addStrValue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveAt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.7 becomes
			// 2. The Lua number is passed on without any index-base adjustment.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.RemoveAt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    private static int GetEnumerator(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
            System.Collections.IEnumerator o = obj.GetEnumerator();
            // The enumerator is pushed as an ordinary object, so Lua code has to step it through
            // its own members.
            LuaInterface.ToLua.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Clear(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			obj.Clear();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Clone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			QK_JsonValue o = obj.Clone();
			// The clone is typed as the QK_JsonValue base and pushed as a new userdata separate
			// from the receiver.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WriteToBinary(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			// The writer must already be a BinaryWriter object on the Lua side; a plain Lua value
			// fails CheckObject.
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaInterface.ToLua.CheckObject<System.IO.BinaryWriter>(L, 2);
			obj.WriteToBinary(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FillWithBinary(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)LuaInterface.ToLua.CheckObject<QK_JsonValue_Array>(L, 1);
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject<System.IO.BinaryReader>(L, 2);
			obj.FillWithBinary(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DebugView(System.IntPtr L)
	{
		// o is declared outside the try block so the catch can hand it to toluaL_exception. When
		// the receiver is nil, the reported error is the "attempt to index ... on a nil value"
		// message.
		object o = null;

		try
		{
			// ToObject does no type check. A wrong receiver type fails at the cast and is reported
			// through the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)o;
			System.Collections.Generic.KeyValuePair<System.String, QK_JsonValue>[] ret = obj.DebugView;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index DebugView on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Count(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			QK_JsonValue_Array obj = (QK_JsonValue_Array)o;
			System.Int32 ret = obj.Count;
			// Count is pushed as a Lua integer rather than through the generic Push.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Count on a nil value");
		}
	}
}
