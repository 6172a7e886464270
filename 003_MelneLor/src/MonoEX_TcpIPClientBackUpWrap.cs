/// <summary>
/// Exposes MonoEX.TcpIPClientBackUp to Lua through ToLua binding callbacks. Register builds a Lua
/// class table that maps names to the static functions here. Each function reads its arguments off
/// the Lua stack at L, calls the matching member on the C# object, and pushes any result back. Each
/// callback returns how many values it left on the stack, and each catches every exception and
/// hands it to toluaL_exception so it is raised as a Lua error. The OnConn, OnRecv and OnClose
/// factories wrap a Lua function, optionally with a self table, into the matching C# delegate,
/// which Lua can then assign through the Event_ setters.
/// </summary>
public class MonoEX_TcpIPClientBackUpWrap
{
	/// <summary>
	/// Backs the Lua New function: takes exactly one argument, an INMCoder, builds the client
	/// around it, and pushes it as the single return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateMonoEX_TcpIPClientBackUp(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// Any other argument count, including zero, goes to the else branch and fails with the
			// ctor error instead of building an object.
			if (count == 1)
			{
				MonoEX.INMCoder arg0 = (MonoEX.INMCoder)LuaInterface.ToLua.CheckObject<MonoEX.INMCoder>(L, 1);
				MonoEX.TcpIPClientBackUp obj = new MonoEX.TcpIPClientBackUp(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MonoEX.TcpIPClientBackUp.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Connect(System.IntPtr L)
	{
		try
		{
			// Three slots are required because a colon call such as client:Connect(host, port)
			// puts the instance at position 1, ahead of the two real arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)LuaInterface.ToLua.CheckObject<MonoEX.TcpIPClientBackUp>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double, and the cast to int truncates toward zero, so a
			// port given as 8080.9 reaches Connect as 8080.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.Connect(arg0, arg1);
			// Connect returns nothing to Lua, so zero values are reported.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Update(System.IntPtr L)
	{
		try
		{
			// Only the instance itself is on the stack, as in client:Update().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)LuaInterface.ToLua.CheckObject<MonoEX.TcpIPClientBackUp>(L, 1);
			obj.Update();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Send(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)LuaInterface.ToLua.CheckObject<MonoEX.TcpIPClientBackUp>(L, 1);
			// Position 2 becomes the byte[] payload and position 3 the object[] passed as Send's
			// second parameter.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			object[] arg1 = LuaInterface.ToLua.CheckObjectArray(L, 3);
			obj.Send(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		try
		{
			// Same single-slot layout as Update, for client:Dispose().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)LuaInterface.ToLua.CheckObject<MonoEX.TcpIPClientBackUp>(L, 1);
			obj.Dispose();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Event_Close(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass it to toluaL_exception, which can
		// then report indexing a nil value instead of a bare exception.
		object o = null;

		try
		{
			// ToObject does no type check here; if self is nil, o is null, the cast still
			// succeeds, and reading the field throws, which the catch reports with the nil-index
			// message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			MonoEX.TcpIPClientBackUp.OnClose ret = obj.Event_Close;
			// The delegate stored in the field is pushed as the property's single value.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Event_Close on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Event_Recv(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same null handling as the Event_Close getter: a nil self fails on the field read and
			// is reported through o.
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			MonoEX.TcpIPClientBackUp.OnRecv ret = obj.Event_Recv;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Event_Recv on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Event_Conn(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Reads the connect handler with the same nil-self path as the other getters.
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			MonoEX.TcpIPClientBackUp.OnConn ret = obj.Event_Conn;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Event_Conn on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsConnd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			bool ret = obj.IsConnd;
			// Pushed as a Lua boolean, since IsConnd is a plain bool.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index IsConnd on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Event_Close(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			// Position 2 is the new value; CheckDelegate turns it into an OnClose delegate before
			// it is stored.
			MonoEX.TcpIPClientBackUp.OnClose arg0 = (MonoEX.TcpIPClientBackUp.OnClose)LuaInterface.ToLua.CheckDelegate<MonoEX.TcpIPClientBackUp.OnClose>(L, 2);
			// Plain assignment replaces any handler already stored; it does not chain them.
			obj.Event_Close = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Event_Close on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Event_Recv(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			// Same as the Event_Close setter, for the receive handler.
			MonoEX.TcpIPClientBackUp.OnRecv arg0 = (MonoEX.TcpIPClientBackUp.OnRecv)LuaInterface.ToLua.CheckDelegate<MonoEX.TcpIPClientBackUp.OnRecv>(L, 2);
			obj.Event_Recv = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Event_Recv on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Event_Conn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MonoEX.TcpIPClientBackUp obj = (MonoEX.TcpIPClientBackUp)o;
			// Same as the Event_Close setter, for the connect handler.
			MonoEX.TcpIPClientBackUp.OnConn arg0 = (MonoEX.TcpIPClientBackUp.OnConn)LuaInterface.ToLua.CheckDelegate<MonoEX.TcpIPClientBackUp.OnConn>(L, 2);
			obj.Event_Conn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Event_Conn on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MonoEX_TcpIPClientBackUp_OnConn(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// With one argument the Lua function is wrapped alone; any other count takes the else
			// branch, so zero arguments fail at CheckLuaFunction and extra arguments past the
			// second are ignored.
			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				System.Delegate arg0 = LuaInterface.DelegateTraits<MonoEX.TcpIPClientBackUp.OnConn>.Create(func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				// The table at position 2 is bound as self, so a method-style handler can be
				// wrapped together with its owning object.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate arg0 = LuaInterface.DelegateTraits<MonoEX.TcpIPClientBackUp.OnConn>.Create(func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}

			// Both branches push exactly one delegate.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MonoEX_TcpIPClientBackUp_OnRecv(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// Single-function form of the OnRecv factory, following the same count rules as
				// OnConn.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				System.Delegate arg0 = LuaInterface.DelegateTraits<MonoEX.TcpIPClientBackUp.OnRecv>.Create(func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				// Two-argument form: the Lua function plus a self table, wrapped into an OnRecv
				// delegate.
				System.Delegate arg0 = LuaInterface.DelegateTraits<MonoEX.TcpIPClientBackUp.OnRecv>.Create(func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MonoEX_TcpIPClientBackUp_OnClose(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				// Single-function form of the OnClose factory.
				System.Delegate arg0 = LuaInterface.DelegateTraits<MonoEX.TcpIPClientBackUp.OnClose>.Create(func);
				LuaInterface.ToLua.Push(L, arg0);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				// Function plus self table, wrapped into an OnClose delegate.
				System.Delegate arg0 = LuaInterface.DelegateTraits<MonoEX.TcpIPClientBackUp.OnClose>.Create(func, self);
				LuaInterface.ToLua.Push(L, arg0);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table for TcpIPClientBackUp with System.Object as its base; every
		// registration up to EndClass lands in that table.
		L.BeginClass(typeof(MonoEX.TcpIPClientBackUp), typeof(System.Object));
		L.RegFunction("Connect", Connect);
		L.RegFunction("Update", Update);
		L.RegFunction("Send", Send);
		L.RegFunction("Dispose", Dispose);
		L.RegFunction("New", _CreateMonoEX_TcpIPClientBackUp);
		// Binds Lua's __tostring metamethod so tostring on an instance uses the shared ToLua
		// conversion.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Event_Close", get_Event_Close, set_Event_Close);
		L.RegVar("Event_Recv", get_Event_Recv, set_Event_Recv);
		L.RegVar("Event_Conn", get_Event_Conn, set_Event_Conn);
		// No setter is passed, so only the getter is bound for IsConnd.
		L.RegVar("IsConnd", get_IsConnd, null);
		// The three delegate factories are registered under the handler type names, so Lua code
		// can build a handler before assigning it to an Event_ property.
		L.RegFunction("OnConn", MonoEX_TcpIPClientBackUp_OnConn);
		L.RegFunction("OnRecv", MonoEX_TcpIPClientBackUp_OnRecv);
		L.RegFunction("OnClose", MonoEX_TcpIPClientBackUp_OnClose);
		// Closes the class table opened by BeginClass.
		L.EndClass();
	}
}
