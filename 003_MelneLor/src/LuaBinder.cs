using System;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Registers every wrap of the build with Lua. The wraps are the classes named *Wrap with a static
/// Register(LuaState); each one is registered inside the module of the namespace its wrapped class
/// lives in (UnityEngine_GameObjectWrap under UnityEngine), found from the wrap's name: the type
/// whose full name, with '.' as '_', is the name less "Wrap", or else the longest namespace it
/// starts with. Found at run time, so the list follows the files that are in the build.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        Dictionary<string, string> types = new Dictionary<string, string>();
        Dictionary<string, string> spaces = new Dictionary<string, string>();
        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type[] all;
            try { all = a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { all = e.Types; }
            foreach (Type t in all)
            {
                if (t == null || !t.IsPublic) continue;
                string name = t.FullName;
                int tick = name.IndexOf('`');
                if (tick > 0) name = name.Substring(0, tick);
                name = name.Replace('.', '_');
                if (!types.ContainsKey(name)) types.Add(name, t.Namespace);
                if (t.Namespace != null) spaces[t.Namespace.Replace('.', '_')] = t.Namespace;
            }
        }

        List<Type> wraps = new List<Type>();
        foreach (Type t in typeof(LuaBinder).Assembly.GetTypes())
        {
            if (!t.Name.EndsWith("Wrap") || t.IsNested || t.IsGenericTypeDefinition) continue;
            MethodInfo m = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(LuaState) }, null);
            if (m != null) wraps.Add(t);
        }
        wraps.Sort((x, y) => string.CompareOrdinal(x.Name, y.Name));

        L.BeginModule(null);
        foreach (Type w in wraps)
        {
            string wrapped = w.Name.Substring(0, w.Name.Length - 4);
            string ns;
            if (!types.TryGetValue(wrapped, out ns))
            {
                ns = null;
                for (int i = wrapped.LastIndexOf('_'); i > 0; i = wrapped.LastIndexOf('_', i - 1))
                {
                    if (spaces.TryGetValue(wrapped.Substring(0, i), out ns)) break;
                }
            }
            string[] parts = ns == null ? new string[0] : ns.Split('.');
            foreach (string p in parts) L.BeginModule(p);
            w.GetMethod("Register", new Type[] { typeof(LuaState) }).Invoke(null, new object[] { L });
            foreach (string p in parts) L.EndModule();
        }
        L.EndModule();
    }
}
