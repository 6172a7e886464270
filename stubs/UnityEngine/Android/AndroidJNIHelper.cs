// Stand-in for the Unity engine's AndroidJNIHelper: builds jvalue argument arrays (Java objects, strings,
// arrays, proxies and runnables become handles), JNI signatures from .NET values, and method/field/
// constructor IDs on the handles of AndroidJNI.
using System;
using System.Text;

namespace UnityEngine
{
    public static partial class AndroidJNIHelper
    {
        public static bool debug;

        public static IntPtr CreateJavaRunnable(AndroidJavaRunnable jrunnable) { return AndroidJavaBridge.NewRef(jrunnable); }
        public static IntPtr CreateJavaProxy(AndroidJavaProxy proxy) { return AndroidJavaBridge.NewRef(proxy); }
        /// <summary>
        /// Unity copies the elements into a new Java array; here the handle refers to the same .NET
        /// array, so later changes to that array are seen through it.
        /// </summary>
        public static IntPtr ConvertToJNIArray(Array array) { return AndroidJavaBridge.NewRef(array); }

        public static jvalue[] CreateJNIArgArray(object[] args)
        {
            jvalue[] result = new jvalue[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                object a = args[i];
                if (a == null) result[i].l = IntPtr.Zero;
                else if (a is bool) result[i].z = (bool)a;
                else if (a is sbyte) result[i].b = (sbyte)a;
                else if (a is char) result[i].c = (char)a;
                else if (a is short) result[i].s = (short)a;
                else if (a is int) result[i].i = (int)a;
                else if (a is long) result[i].j = (long)a;
                else if (a is float) result[i].f = (float)a;
                else if (a is double) result[i].d = (double)a;
                else if (a is AndroidJavaObject) result[i].l = ((AndroidJavaObject)a).GetRawObject();
                else result[i].l = AndroidJavaBridge.NewRef(a);
            }
            return result;
        }

        // Frees the handles that CreateJNIArgArray made for the object arguments.
        public static void DeleteJNIArgArray(object[] args, jvalue[] jniArgs)
        {
            for (int i = 0; i < args.Length && i < jniArgs.Length; i++)
                if (args[i] != null && !(args[i] is ValueType))
                    AndroidJavaBridge.DeleteRef(jniArgs[i].l);
        }

        public static IntPtr GetConstructorID(IntPtr javaClass) { return GetConstructorID(javaClass, "()V"); }
        public static IntPtr GetConstructorID(IntPtr javaClass, object[] args) { return GetConstructorID(javaClass, GetSignature(args) + "V"); }
        public static IntPtr GetConstructorID(IntPtr javaClass, string signature) { return AndroidJNI.GetMethodID(javaClass, "<init>", signature); }

        public static IntPtr GetMethodID(IntPtr javaClass, string methodName) { return GetMethodID(javaClass, methodName, "", false); }
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) { return GetMethodID(javaClass, methodName, signature, false); }
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, object[] args, bool isStatic) { return GetMethodID(javaClass, methodName, GetSignature(args), isStatic); }

        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature, bool isStatic)
        {
            return isStatic ? AndroidJNI.GetStaticMethodID(javaClass, methodName, signature) : AndroidJNI.GetMethodID(javaClass, methodName, signature);
        }

        public static IntPtr GetFieldID(IntPtr javaClass, string fieldName) { return GetFieldID(javaClass, fieldName, "", false); }
        public static IntPtr GetFieldID(IntPtr javaClass, string fieldName, string signature) { return GetFieldID(javaClass, fieldName, signature, false); }

        public static IntPtr GetFieldID(IntPtr javaClass, string fieldName, string signature, bool isStatic)
        {
            return isStatic ? AndroidJNI.GetStaticFieldID(javaClass, fieldName, signature) : AndroidJNI.GetFieldID(javaClass, fieldName, signature);
        }

        // The JNI type of one value: "I" for an int, "Ljava/lang/String;" for a string, and so on.
        public static string GetSignature(object obj)
        {
            if (obj == null) return "Ljava/lang/Object;";
            if (obj is bool) return "Z";
            if (obj is sbyte || obj is byte) return "B";
            if (obj is char) return "C";
            if (obj is short) return "S";
            if (obj is int) return "I";
            if (obj is long) return "J";
            if (obj is float) return "F";
            if (obj is double) return "D";
            if (obj is string) return "Ljava/lang/String;";
            if (obj is AndroidJavaRunnable) return "Ljava/lang/Runnable;";
            if (obj is AndroidJavaProxy) return "L" + ((AndroidJavaProxy)obj).javaInterface.m_Class.Name.Replace('.', '/') + ";";
            if (obj is AndroidJavaObject) return "L" + ((AndroidJavaObject)obj).m_Class.Name.Replace('.', '/') + ";";
            Array a = obj as Array;
            if (a != null)
                return "[" + (a.Length > 0 ? GetSignature(a.GetValue(0)) : ElementSignature(a.GetType().GetElementType()));
            return "L" + AndroidJavaBridge.JavaNameOf(obj.GetType()).Replace('.', '/') + ";";
        }

        static string ElementSignature(Type t)
        {
            if (t == typeof(bool)) return "Z";
            if (t == typeof(sbyte) || t == typeof(byte)) return "B";
            if (t == typeof(char)) return "C";
            if (t == typeof(short)) return "S";
            if (t == typeof(int)) return "I";
            if (t == typeof(long)) return "J";
            if (t == typeof(float)) return "F";
            if (t == typeof(double)) return "D";
            if (t == typeof(string)) return "Ljava/lang/String;";
            return "Ljava/lang/Object;";
        }

        // The parameter part of a method signature: "(Ljava/lang/String;I)".
        public static string GetSignature(object[] args)
        {
            StringBuilder sb = new StringBuilder("(");
            foreach (object a in args)
                sb.Append(GetSignature(a));
            return sb.Append(')').ToString();
        }
    }
}
