// Stand-in for ToLua's LuaIndexes: the registry pseudo-index of Lua 5.4.
namespace LuaInterface
{
    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000;
    }
}
