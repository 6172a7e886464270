/*
 * Thread status codes 1 to 5; no member has the value 0, so default(LuaThreadStatus) is unnamed.
 */
namespace LuaInterface
{
	public enum LuaThreadStatus : int
	{
		LUA_YIELD = 1,
		LUA_ERRRUN = 2,
		LUA_ERRSYNTAX = 3,
		LUA_ERRMEM = 4,
		LUA_ERRERR = 5
	}
}
