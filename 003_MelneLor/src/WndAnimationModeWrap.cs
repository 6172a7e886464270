/// <summary>
/// Exposes the WndAnimationMode enum to Lua through the LuaInterface binding layer. Register must
/// be called on a LuaState; it opens an enum table, binds read-only getters for situ, down, up,
/// left and right plus an IntToEnum converter, and closes the table. It then installs CheckType and
/// Push as this enum's type-check and push hooks. Each getter pushes one member and returns 1, the
/// count of values left on the Lua stack.
/// </summary>
public class WndAnimationModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(WndAnimationMode));
		// A null setter means no setter is registered for the member.
		L.RegVar("situ", get_situ, null);
		L.RegVar("down", get_down, null);
		L.RegVar("up", get_up, null);
		L.RegVar("left", get_left, null);
		L.RegVar("right", get_right, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These generic static hooks are program-wide, so after Register any code going through
		// TypeTraits or StackTraits for this enum reaches CheckType and Push below.
		LuaInterface.TypeTraits<WndAnimationMode>.Check = CheckType;
		LuaInterface.StackTraits<WndAnimationMode>.Push = Push;
	}

	static void Push(System.IntPtr L, WndAnimationMode arg)
	{
		LuaInterface.ToLua.Push(L, arg);
	}

	static bool CheckType(System.IntPtr L, int pos)
	{
		return LuaInterface.TypeChecker.CheckEnumType(typeof(WndAnimationMode), L, pos);
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_situ(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndAnimationMode.situ);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_down(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndAnimationMode.down);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_up(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndAnimationMode.up);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_left(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndAnimationMode.left);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_right(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, WndAnimationMode.right);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields a double, and the int cast truncates toward zero, so 2.7 becomes 2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The enum cast does no range check, so an int matching no member still becomes a
		// WndAnimationMode value.
		WndAnimationMode o = (WndAnimationMode)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
