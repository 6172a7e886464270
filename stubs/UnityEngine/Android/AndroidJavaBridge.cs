// Part of the stand-in for the Unity engine's Android bridge: finds the .NET stand-in of a Java class
// among the loaded assemblies (AndroidJavaStandInAttribute), keeps the JNI references handed out as
// IntPtr handles, and calls a stand-in's members by name. With no stand-in, a call is logged and gives
// the default value.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // A class reference: the Java name, and the .NET type that stands in for it (null when none does).
    sealed class JavaClassRef
    {
        public string Name;
        public Type Type;
    }

    // A method or field ID: what GetMethodID/GetFieldID were asked for.
    sealed class JavaMemberRef
    {
        public JavaClassRef Class;
        public string Name;
        public string Signature;
        public bool IsStatic;
    }

    static class AndroidJavaBridge
    {
        static readonly Dictionary<long, object> s_Refs = new Dictionary<long, object>();
        static long s_NextRef = 1;
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        // For a name that no type stands in for: how many assemblies were loaded when that was found.
        static readonly Dictionary<string, int> s_Misses = new Dictionary<string, int>();

        public static string Normalize(string javaName)
        {
            return javaName == null ? null : javaName.Replace('/', '.');
        }

        // The stand-in type for a Java class name, or null. A miss is scanned again once more assemblies are loaded.
        public static Type FindType(string javaName)
        {
            javaName = Normalize(javaName);
            lock (s_Types)
            {
                Type t;
                if (s_Types.TryGetValue(javaName, out t))
                    return t;
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                int scanned;
                if (s_Misses.TryGetValue(javaName, out scanned) && scanned == assemblies.Length)
                    return null;
                foreach (Assembly asm in assemblies)
                {
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type type in types)
                    {
                        if (type == null)
                            continue;
                        foreach (AndroidJavaStandInAttribute a in type.GetCustomAttributes(typeof(AndroidJavaStandInAttribute), false))
                            if (Normalize(a.JavaClassName) == javaName)
                            {
                                s_Types[javaName] = type;
                                return type;
                            }
                    }
                }
                s_Misses[javaName] = assemblies.Length;
                return null;
            }
        }

        // The Java name a .NET object stands for: its stand-in attribute's, or its .NET name.
        public static string JavaNameOf(Type type)
        {
            if (type == typeof(string))
                return "java.lang.String";
            foreach (AndroidJavaStandInAttribute a in type.GetCustomAttributes(typeof(AndroidJavaStandInAttribute), false))
                return Normalize(a.JavaClassName);
            return type.FullName;
        }

        public static void Log(string what)
        {
            Debug.Log("AndroidJNI: " + what + ": no Java stand-in, default returned");
        }

        public static IntPtr NewRef(object o)
        {
            if (o == null)
                return IntPtr.Zero;
            lock (s_Refs)
            {
                long id = s_NextRef++;
                s_Refs[id] = o;
                return new IntPtr(id);
            }
        }

        public static object Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (s_Refs)
            {
                object o;
                return s_Refs.TryGetValue(handle.ToInt64(), out o) ? o : null;
            }
        }

        public static void DeleteRef(IntPtr handle)
        {
            lock (s_Refs)
                s_Refs.Remove(handle.ToInt64());
        }

        public static JavaClassRef ClassOf(string javaName)
        {
            return new JavaClassRef { Name = Normalize(javaName), Type = FindType(javaName) };
        }

        // What a stand-in member receives for a value the game passes: the .NET object behind a Java object.
        public static object Unwrap(object arg)
        {
            AndroidJavaObject jo = arg as AndroidJavaObject;
            return jo != null ? jo.Instance : arg;
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length)
                return false;
            for (int i = 0; i < ps.Length; i++)
            {
                Type p = ps[i].ParameterType;
                object a = args[i];
                if (a == null ? p.IsValueType : !(p.IsInstanceOfType(a) || (p.IsPrimitive && a is IConvertible)))
                    return false;
            }
            return true;
        }

        static object[] Coerce(ParameterInfo[] ps, object[] args)
        {
            object[] result = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                Type p = ps[i].ParameterType;
                result[i] = args[i] == null || p.IsInstanceOfType(args[i]) ? args[i] : System.Convert.ChangeType(args[i], p);
            }
            return result;
        }

        // Calls the public method `name` of the stand-in type on target (null for a static one). found is
        // false when no method of that name takes these arguments.
        public static object Invoke(Type type, object target, string name, object[] args, out bool found)
        {
            args = args ?? new object[0];
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                if (m.Name != name)
                    continue;
                ParameterInfo[] ps = m.GetParameters();
                if (!Fits(ps, args))
                    continue;
                found = true;
                try
                {
                    return m.Invoke(target, Coerce(ps, args));
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
            // Every Java object has toString: a stand-in (or a string) without one gives its .NET text.
            found = target != null && name == "toString" && args.Length == 0;
            return found ? target.ToString() : null;
        }

        // A public field or property `name` of the stand-in type (static when target is null).
        public static object GetField(Type type, object target, string name, out bool found)
        {
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            FieldInfo f = type.GetField(name, flags);
            if (f != null)
            {
                found = true;
                return f.GetValue(target);
            }
            PropertyInfo p = type.GetProperty(name, flags);
            if (p != null && p.CanRead)
            {
                found = true;
                return p.GetValue(target, null);
            }
            found = false;
            return null;
        }

        // A stand-in's result as the game asked for it: a Java object comes back wrapped in an
        // AndroidJavaObject, a number or string converted.
        public static T ConvertResult<T>(object value)
        {
            if (value == null)
                return default(T);
            if (value is T)
                return (T)value;
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(value);
            if (typeof(T) == typeof(string))
                return (T)(object)value.ToString();
            return (T)System.Convert.ChangeType(value, typeof(T));
        }

        // The types of the parameters in a JNI signature "(Ljava/lang/String;I)V": one letter each, an
        // object or array as 'L'.
        public static List<char> ParameterKinds(string signature)
        {
            List<char> kinds = new List<char>();
            if (string.IsNullOrEmpty(signature) || signature[0] != '(')
                return kinds;
            for (int i = 1; i < signature.Length && signature[i] != ')'; i++)
            {
                char ch = signature[i];
                bool array = false;
                while (ch == '[')
                {
                    array = true;
                    ch = signature[++i];
                }
                if (ch == 'L')
                    i = signature.IndexOf(';', i);
                kinds.Add(array ? 'L' : ch);
            }
            return kinds;
        }

        // The .NET values of a jvalue argument array, read after the method's signature.
        public static object[] FromJValues(string signature, jvalue[] args)
        {
            args = args ?? new jvalue[0];
            List<char> kinds = ParameterKinds(signature);
            object[] result = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                char k = i < kinds.Count ? kinds[i] : 'L';
                switch (k)
                {
                    case 'Z': result[i] = args[i].z; break;
                    case 'B': result[i] = args[i].b; break;
                    case 'C': result[i] = args[i].c; break;
                    case 'S': result[i] = args[i].s; break;
                    case 'I': result[i] = args[i].i; break;
                    case 'J': result[i] = args[i].j; break;
                    case 'F': result[i] = args[i].f; break;
                    case 'D': result[i] = args[i].d; break;
                    default: result[i] = Unwrap(Get(args[i].l)); break;
                }
            }
            return result;
        }
    }
}
