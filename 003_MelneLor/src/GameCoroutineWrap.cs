using System.Collections;

public class GameCoroutineWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Lets a script run a C# coroutine it was handed (LogicInit.InitLogic) on the game loop.
		L.BeginStaticLibs("GameCoroutine");
		L.RegFunction("StartCoroutine", StartCoroutine);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StartCoroutine(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			IEnumerator arg0 = (IEnumerator)LuaInterface.ToLua.CheckObject(L, 1, typeof(IEnumerator));
			GameCoroutine.StartCoroutine(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
