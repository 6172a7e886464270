// Stand-in for the Unity engine's AndroidJavaObject and AndroidJavaClass: a Java object or class whose
// calls go to the .NET class that stands in for it (AndroidJavaStandInAttribute). Java objects that a
// call gives back come wrapped again; arguments that are Java objects reach the stand-in unwrapped. With
// no stand-in, or no member of that name, a call is logged and gives the default.
using System;

namespace UnityEngine
{
    public partial class AndroidJavaObject : IDisposable
    {
        internal JavaClassRef m_Class;
        internal object Instance;

        // A Java object that a stand-in gave back.
        internal AndroidJavaObject(object instance)
        {
            Instance = instance;
            m_Class = new JavaClassRef { Name = AndroidJavaBridge.JavaNameOf(instance.GetType()), Type = instance.GetType() };
        }

        // A class: its static members only.
        internal AndroidJavaObject(JavaClassRef cls)
        {
            m_Class = cls;
        }

        static object[] Unwrap(object[] args)
        {
            if (args == null)
                return new object[0];
            object[] result = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                result[i] = AndroidJavaBridge.Unwrap(args[i]);
            return result;
        }

        object Invoke(bool isStatic, string methodName, object[] args, out bool found)
        {
            found = false;
            if (m_Class.Type == null || (!isStatic && Instance == null))
                return null;
            return AndroidJavaBridge.Invoke(m_Class.Type, isStatic ? null : Instance, methodName, Unwrap(args), out found);
        }

        T CallAs<T>(bool isStatic, string methodName, object[] args)
        {
            bool found;
            object result = Invoke(isStatic, methodName, args, out found);
            if (!found)
            {
                AndroidJavaBridge.Log(m_Class.Name + "." + methodName);
                return default(T);
            }
            return AndroidJavaBridge.ConvertResult<T>(result);
        }

        public void Call(string methodName, params object[] args) { CallAs<object>(false, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return CallAs<T>(false, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return CallAs<T>(true, methodName, args); }

        T GetAs<T>(bool isStatic, string fieldName)
        {
            bool found = false;
            object value = null;
            if (m_Class.Type != null && (isStatic || Instance != null))
                value = AndroidJavaBridge.GetField(m_Class.Type, isStatic ? null : Instance, fieldName, out found);
            if (!found)
            {
                AndroidJavaBridge.Log(m_Class.Name + "." + fieldName);
                return default(T);
            }
            return AndroidJavaBridge.ConvertResult<T>(value);
        }

        public T GetStatic<T>(string fieldName) { return GetAs<T>(true, fieldName); }

        public IntPtr GetRawObject() { return AndroidJavaBridge.NewRef(Instance); }

        public void Dispose() { }
    }

    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(AndroidJavaBridge.ClassOf(className))
        {
        }
    }
}
