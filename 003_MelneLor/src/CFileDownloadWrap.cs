/*
 * Exposes CFileDownload's ContainUrl and Start to Lua through ToLua. Register adds both under the
 * static library name CFileDownload. Each bridge reads its arguments from the Lua stack, calls the
 * C# method and returns how many values it pushed. Any C# exception is turned into a Lua error by
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class CFileDownloadWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("CFileDownload");
		L.RegFunction("ContainUrl", ContainUrl);
		L.RegFunction("Start", Start);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainUrl(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, and CheckString raises an error if it is not a
			// string.
			ToLua.CheckArgsCount(L, 1);
			string url = ToLua.CheckString(L, 1);
			bool o = CFileDownload.ContainUrl(url);
			LuaDLL.lua_pushboolean(L, o);
			// One boolean is pushed, so Lua receives one return value.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    static LuaCSFunction fun1;
    static LuaCSFunction fun2;

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Start(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // The argument count selects the call: three arguments use the default non-priority
            // start, and four pass the priority flag.
            if (count == 3)
            {
                string url = ToLua.CheckString(L, 1);
                Action<UnityEngine.WWW> arg1 = (Action<UnityEngine.WWW>)ToLua.CheckDelegate<Action<UnityEngine.WWW>>(L, 2);
                Action<float> arg2 = (Action<float>)ToLua.CheckDelegate<Action<float>>(L, 3);
                CFileDownload.Start(url, arg1, arg2);
                // Start pushes nothing back to Lua, hence the return value 0.
                return 0;
            }
            else if (count == 4)
            {
                string url = ToLua.CheckString(L, 1);
                Action<UnityEngine.WWW> arg1 = (Action<UnityEngine.WWW>)ToLua.CheckDelegate<Action<UnityEngine.WWW>>(L, 2);
                Action<float> arg2 = (Action<float>)ToLua.CheckDelegate<Action<float>>(L, 3);
                bool arg3 = LuaDLL.luaL_checkboolean(L, 4);
                CFileDownload.Start(url, arg1, arg2, arg3);
                return 0;
            }
            else
            {
                // Any other argument count raises a Lua error.
                return LuaDLL.luaL_throw(L, "invalid arguments to method: CFileDownload.Start");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
