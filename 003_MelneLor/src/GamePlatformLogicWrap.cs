/// <summary>
/// Registers the Lua static library GamePlatformLogic with one function, ShowLogin, which requires
/// zero arguments, calls GamePlatformLogic.ShowLogin, returns no values to the script, and passes
/// any exception to Lua as an error.
/// </summary>
public class GamePlatformLogicWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Only what the entry script calls: the login window.
		L.BeginStaticLibs("GamePlatformLogic");
		L.RegFunction("ShowLogin", ShowLogin);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowLogin(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			GamePlatformLogic.ShowLogin();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
