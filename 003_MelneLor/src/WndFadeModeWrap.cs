/// <summary>
/// Exposes the WndFadeMode enum to Lua in the same way as the animation-mode wrapper. Register
/// binds read-only getters for None, ScaleAlpha, Alpha and Scale plus IntToEnum inside an enum
/// table. It then hooks CheckType and Push into the generic trait slots for WndFadeMode. Every
/// getter returns 1 because it leaves exactly one value on the Lua stack.
/// </summary>
public class WndFadeModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(WndFadeMode));
		L.RegVar("None", get_None, null);
		L.RegVar("ScaleAlpha", get_ScaleAlpha, null);
		L.RegVar("Alpha", get_Alpha, null);
		L.RegVar("Scale", get_Scale, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		LuaInterface.TypeTraits<WndFadeMode>.Check = CheckType;
		LuaInterface.StackTraits<WndFadeMode>.Push = Push;
	}

	static void Push(System.IntPtr L, WndFadeMode arg)
	{
		LuaInterface.ToLua.Push(L, arg);
	}

	static bool CheckType(System.IntPtr L, int pos)
	{
		return LuaInterface.TypeChecker.CheckEnumType(typeof(WndFadeMode), L, pos);
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_None(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndFadeMode.None);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ScaleAlpha(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndFadeMode.ScaleAlpha);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Alpha(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndFadeMode.Alpha);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Scale(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndFadeMode.Scale);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// The double from Lua is truncated toward zero, so 1.9 becomes 1.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// An int outside the defined members is still cast through unchanged.
		WndFadeMode o = (WndFadeMode)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
