// Stand-in for ToLua's Lua_Debug: the debug record handed to a LuaHookFunc (only its type is used).
namespace LuaInterface
{
    public struct Lua_Debug
    {
        public int eventcode;
        public int currentline;
    }
}
