// Stand-in for the Lua debugger plug-in's Debug class (named by ULDebug's alias; no member is called).
namespace LuaDebugger
{
    public static class Debug
    {
    }
}
