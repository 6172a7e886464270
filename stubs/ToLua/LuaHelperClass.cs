// Stand-in for ToLua's LuaInterface.LuaHelperClass namespace, which two files name in a using line.
namespace LuaInterface.LuaHelperClass
{
    static class LuaHelper
    {
    }
}
