// Part of the ToLua stand-in: its links to the game's generated code (DelegateFactory) and to LuaRoot.
// DelegateFactory joins the build once the types it uses come in, while this stand-in must build at
// every step, so it is found by name in this assembly at run time; LuaRoot is called directly.
using System;
using System.Reflection;

namespace LuaInterface
{
    static class GameLinks
    {
        static readonly Type factory = typeof(LuaState).Assembly.GetType("DelegateFactory");

        static object Call(string name, Type[] sig, object[] args)
        {
            MethodInfo m = factory == null ? null : factory.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, sig, null);
            if (m == null) return null;
            try { return m.Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        internal static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self, bool withSelf)
        {
            object d = withSelf
                ? Call("CreateDelegate", new[] { typeof(Type), typeof(LuaFunction), typeof(LuaTable) }, new object[] { t, func, self })
                : Call("CreateDelegate", new[] { typeof(Type), typeof(LuaFunction) }, new object[] { t, func });
            if (d == null) throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
            return (Delegate)d;
        }

        internal static void InitDelegates()
        {
            Call("Init", Type.EmptyTypes, null);
        }

        internal static void SetLuaRoot(LuaState state)
        {
            LuaRoot._Lua = state;
        }
    }
}
