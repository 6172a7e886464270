// Stand-in for ToLua's LuaMisc: type names as messages show them.
using System;

namespace LuaInterface
{
    public static class LuaMisc
    {
        /// <summary>
        /// Gives bare type names without namespaces, unlike ToLua, which includes the namespace.
        /// </summary>
        public static string GetTypeName(Type t)
        {
            if (t.IsArray) return GetTypeName(t.GetElementType()) + "[]";
            if (!t.IsGenericType) return t.IsNested ? GetTypeName(t.DeclaringType) + "." + t.Name : t.Name;
            string name = t.Name;
            int tick = name.IndexOf('`');
            if (tick > 0) name = name.Substring(0, tick);
            Type[] args = t.GetGenericArguments();
            string[] names = new string[args.Length];
            for (int i = 0; i < args.Length; i++) names[i] = GetTypeName(args[i]);
            return name + "<" + string.Join(",", names) + ">";
        }
    }
}
