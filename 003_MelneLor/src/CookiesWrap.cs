/// <summary>
/// Exposes the static members of Cookies to Lua scripts through ToLua. Register builds a Lua class
/// table for Cookies and binds each Lua-visible name to a private callback. Every callback reads
/// its arguments from the Lua stack by 1-based index, calls the matching Cookies member, and
/// returns how many values it pushed back. Any exception thrown inside a callback is turned into a
/// Lua error rather than escaping into native code.
/// </summary>
public class CookiesWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction call must sit between BeginClass and EndClass so that it lands in the
		// Cookies class table, with object as its base type.
		L.BeginClass(typeof(Cookies), typeof(object), null);
		L.RegFunction("HasKey", new LuaInterface.LuaCSFunction(HasKey));
		L.RegFunction("SetInt", new LuaInterface.LuaCSFunction(SetInt));
		L.RegFunction("SetFloat", new LuaInterface.LuaCSFunction(SetFloat));
		L.RegFunction("SetString", new LuaInterface.LuaCSFunction(SetString));
		L.RegFunction("GetFloat", new LuaInterface.LuaCSFunction(GetFloat));
		L.RegFunction("GetInt", new LuaInterface.LuaCSFunction(GetInt));
		L.RegFunction("GetString", new LuaInterface.LuaCSFunction(GetString));
		L.RegFunction("DeleteAllKey", new LuaInterface.LuaCSFunction(DeleteAllKey));
		L.RegFunction("Delete", new LuaInterface.LuaCSFunction(Delete));
		L.RegFunction("Save", new LuaInterface.LuaCSFunction(Save));
		// Lua scripts construct instances through Cookies.New, which is backed by _CreateCookies.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateCookies));
		// The __tostring metamethod lets Lua's tostring print a Cookies object through ToLua's
		// shared converter.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// This attribute marks the static method as a callback that native Lua code may invoke, which
	/// ahead-of-time compiled platforms need.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateCookies(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed, because the stack holds only the
			// call's arguments at entry.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				Cookies obj = new Cookies();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			// Only the zero-argument form of the constructor is accepted, so any argument at all
			// raises this Lua error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Cookies.New");
		}
		catch (System.Exception e)
		{
			// The exception is handed to ToLua, which converts it into a Lua error instead of
			// letting it cross the native boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int HasKey(System.IntPtr L)
	{
		try
		{

			// The count must match exactly, so calling with colon syntax such as
			// Cookies:HasKey("k") adds the table as an extra argument and fails.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Boolean o = Cookies.HasKey(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetInt(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber returns a double, and the cast truncates toward zero: 3.9 becomes 3
			// and -2.7 becomes -2. Values outside the int range are not checked.
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Cookies.SetInt(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetFloat(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The Lua double is narrowed to float, so precision beyond about seven significant
			// digits is lost before storing.
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			Cookies.SetFloat(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetString(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			Cookies.SetString(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetFloat(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Single o = Cookies.GetFloat(arg0);
			// The float result is widened back to a Lua number and may show float rounding, e.g.
			// 0.1f reads as about 0.100000001.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInt(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Int32 o = Cookies.GetInt(arg0);
			// The int is pushed as a Lua integer; one result is returned.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetString(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = Cookies.GetString(arg0);
			// Whatever string Cookies.GetString returns is pushed as the single result.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DeleteAllKey(System.IntPtr L)
	{
		try
		{

			// No arguments are allowed; any passed argument raises an error before anything is
			// removed.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			Cookies.DeleteAllKey();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Delete(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Cookies.Delete(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Save(System.IntPtr L)
	{
		try
		{

			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// The call takes no arguments and pushes nothing, so a Lua caller receives no values.
			Cookies.Save();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
