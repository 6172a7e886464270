/// <summary>
/// Binds GameQKSDKListener into a ToLua Lua state so Lua scripts can call its SDK callbacks and
/// read its properties. Register must run against the LuaState first; it maps each Lua-visible name
/// to one of the static stub functions below. Each stub reads its arguments from the Lua stack and
/// checks how many there are and what types they have. It then calls the real listener member,
/// pushes any result and returns how many values it pushed. Any exception thrown inside a stub is
/// caught and turned into a Lua error through toluaL_exception rather than escaping into native
/// code.
/// </summary>
public class GameQKSDKListenerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the Lua class table for GameQKSDKListener with object as its base type; every
		// RegFunction and RegVar up to EndClass attaches to this table.
		L.BeginClass(typeof(GameQKSDKListener), typeof(object), null);
		L.RegFunction("OnSDKLoginSuccess", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.OnSDKLoginSuccess));
		L.RegFunction("OnSDKSelSVRSuccess", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.OnSDKSelSVRSuccess));
		L.RegFunction("OnSDKLoginFailed", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.OnSDKLoginFailed));
		L.RegFunction("FillGameData", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.FillGameData));
		L.RegFunction("OnSDKInitFinished", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.OnSDKInitFinished));
		// Lets Lua's tostring on a listener use ToLua's generic conversion.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Only TokenStr gets a setter here; the six RegVar entries that follow pass null as the
		// setter, so this binding exposes them for reading only.
		L.RegVar("TokenStr", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_TokenStr), new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.set_TokenStr));
		L.RegVar("OnLoginSuccess", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_OnLoginSuccess), null);
		L.RegVar("OnServerFull", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_OnServerFull), null);
		// Single is read statically from GameQKSDKListener, so its getter never reads a self
		// argument from the stack.
		L.RegVar("Single", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_Single), null);
		L.RegVar("QKSDKUser", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_QKSDKUser), null);
		L.RegVar("AppKey", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_AppKey), null);
		L.RegVar("AppSecret", new LuaInterface.LuaCSFunction(GameQKSDKListenerWrap.get_AppSecret), null);
		// Closes the class table opened by BeginClass; the two calls must stay paired.
		L.EndClass();
	}
	/// <summary>
	/// Expects exactly two Lua values, the listener as self (index 1, as in a colon call) and a
	/// QKSDKUser (index 2). It returns 0 because it pushes nothing back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSDKLoginSuccess(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)LuaInterface.ToLua.CheckObject<GameQKSDKListener>(L, 1);
			QKSDKUtils.QKSDKUser qKSDKUser = (QKSDKUtils.QKSDKUser)LuaInterface.ToLua.CheckObject<QKSDKUtils.QKSDKUser>(L, 2);
			gameQKSDKListener.OnSDKLoginSuccess(qKSDKUser);
			result = 0;
		}
		catch (System.Exception e)
		{
			// Converts the exception into a Lua error so it does not cross the native callback
			// boundary.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes only the listener as self, so the arity check is 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSDKSelSVRSuccess(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)LuaInterface.ToLua.CheckObject<GameQKSDKListener>(L, 1);
			gameQKSDKListener.OnSDKSelSVRSuccess();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSDKLoginFailed(System.IntPtr L)
	{
		int result;
		try
		{
			// Arity is 3: self, a numeric code and a message string.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)LuaInterface.ToLua.CheckObject<GameQKSDKListener>(L, 1);
			// luaL_checknumber yields a Lua number, and the C# int cast truncates toward zero, so
			// 2.7 reaches the listener as 2.
			int obj = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string text = LuaInterface.ToLua.CheckString(L, 3);
			gameQKSDKListener.OnSDKLoginFailed(obj, text);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FillGameData(System.IntPtr L)
	{
		int result;
		try
		{
			// Both self and the QKSDKUser game-data object are type-checked before the listener
			// method sees them.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)LuaInterface.ToLua.CheckObject<GameQKSDKListener>(L, 1);
			QKSDKUtils.QKSDKGameData qKSDKGameData = (QKSDKUtils.QKSDKGameData)LuaInterface.ToLua.CheckObject<QKSDKUtils.QKSDKGameData>(L, 2);
			gameQKSDKListener.FillGameData(qKSDKGameData);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSDKInitFinished(System.IntPtr L)
	{
		int result;
		try
		{
			// Same single-argument shape as OnSDKSelSVRSuccess.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)LuaInterface.ToLua.CheckObject<GameQKSDKListener>(L, 1);
			gameQKSDKListener.OnSDKInitFinished();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TokenStr(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			// Property getters use ToObject without a type check. A nil or wrong-typed self makes
			// the cast or the member access throw, and the catch below turns that into a Lua
			// error.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			string tokenStr = gameQKSDKListener.TokenStr;
			LuaInterface.LuaDLL.lua_pushstring(L, tokenStr);
			result = 1;
		}
		catch (System.Exception e)
		{
			// o is passed along with the nil-index message so toluaL_exception can build the error
			// from whatever self turned out to be.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TokenStr on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnLoginSuccess(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			QKEvent onLoginSuccess = gameQKSDKListener.OnLoginSuccess;
			// The QKEvent is pushed as a Lua object, and returning 1 tells Lua that one value is
			// on the stack.
			LuaInterface.ToLua.PushObject(L, onLoginSuccess);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index OnLoginSuccess on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OnServerFull(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			QKEvent onServerFull = gameQKSDKListener.OnServerFull;
			LuaInterface.ToLua.PushObject(L, onServerFull);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index OnServerFull on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Single(System.IntPtr L)
	{
		int result;
		try
		{
			// No stack arguments are read; the static instance is pushed as the single return
			// value.
			LuaInterface.ToLua.PushObject(L, GameQKSDKListener.Single);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_QKSDKUser(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			QKSDKUtils.QKSDKUser qKSDKUser = gameQKSDKListener.QKSDKUser;
			// Pushes the listener's current QKSDKUser object so Lua can read it.
			LuaInterface.ToLua.PushObject(L, qKSDKUser);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index QKSDKUser on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AppKey(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			string appKey = gameQKSDKListener.AppKey;
			// Strings are pushed with lua_pushstring rather than PushObject, so Lua receives a
			// plain string value.
			LuaInterface.LuaDLL.lua_pushstring(L, appKey);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index AppKey on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AppSecret(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			string appSecret = gameQKSDKListener.AppSecret;
			// Follows the same string-getter path as AppKey.
			LuaInterface.LuaDLL.lua_pushstring(L, appSecret);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index AppSecret on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TokenStr(System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameQKSDKListener gameQKSDKListener = (GameQKSDKListener)o;
			// Unlike the getters' self, the new value is type-checked as a string at index 2
			// before it is assigned. The stub returns 0 because a setter pushes nothing.
			string tokenStr = LuaInterface.ToLua.CheckString(L, 2);
			gameQKSDKListener.TokenStr = tokenStr;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index TokenStr on a nil value");
		}
		return result;
	}
}
