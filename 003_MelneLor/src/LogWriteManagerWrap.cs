/// <summary>
/// Exposes LogWriteManager.WriteBytes to Lua as a static library function taking a path string and
/// a byte buffer.
/// </summary>
public class LogWriteManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LogWriteManager");
		L.RegFunction("WriteBytes", WriteBytes);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			byte[] arg1 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			LogWriteManager.WriteBytes(arg0, arg1);
			// Zero tells Lua nothing was pushed; any exception, including a failed argument check,
			// is turned into a Lua error below.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
