/*
 * Hook event codes numbered 0 to 4, one for each kind of hook event.
 */
namespace LuaInterface
{
	public enum LuaHookFlag : int
	{
		LUA_HOOKCALL = 0,
		LUA_HOOKRET = 1,
		LUA_HOOKLINE = 2,
		LUA_HOOKCOUNT = 3,
		LUA_HOOKTAILRET = 4
	}
}
