// Stand-in for LuaInterface.MonoPInvokeCallbackAttribute (an AOT marker on callbacks; nothing to do on .NET).
using System;

namespace LuaInterface
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
