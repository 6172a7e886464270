// Part of the ToLua stand-in: its links to the game's generated code (DelegateFactory) and to LuaRoot,
// which compile into the same assembly as this stand-in.
using System;

namespace LuaInterface
{
    static class GameLinks
    {
        internal static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self, bool withSelf)
        {
            return withSelf ? DelegateFactory.CreateDelegate(t, func, self) : DelegateFactory.CreateDelegate(t, func);
        }

        internal static void InitDelegates()
        {
            DelegateFactory.Init();
        }

        internal static void SetLuaRoot(LuaState state)
        {
            LuaRoot._Lua = state;
        }
    }
}
