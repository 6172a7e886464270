// Stand-in for the Unity engine's raw JNI calls (AndroidJNI): class, object, method and field references
// are handles kept by AndroidJavaBridge; a method or field is looked up by name on the .NET stand-in of
// the Java class, its jvalue arguments read after the JNI signature given to GetMethodID. With no
// stand-in, a call is logged and gives the default.
using System;

namespace UnityEngine
{
    public static partial class AndroidJNI
    {
        // There is no Java VM to attach to: success.
        public static int AttachCurrentThread() { return 0; }

        /// <summary>
        /// In Unity a missing class makes FindClass return zero and leave a ClassNotFoundException
        /// pending in Java; this stub leaves no exception pending, and only logs the miss before
        /// returning zero.
        /// </summary>
        public static IntPtr FindClass(string name)
        {
            JavaClassRef cls = AndroidJavaBridge.ClassOf(name);
            if (cls.Type == null)
            {
                AndroidJavaBridge.Log("FindClass " + cls.Name);
                return IntPtr.Zero;
            }
            return AndroidJavaBridge.NewRef(cls);
        }

        public static IntPtr GetObjectClass(IntPtr obj)
        {
            object o = AndroidJavaBridge.Get(obj);
            if (o == null)
            {
                AndroidJavaBridge.Log("GetObjectClass of null");
                return IntPtr.Zero;
            }
            return AndroidJavaBridge.NewRef(new JavaClassRef { Name = AndroidJavaBridge.JavaNameOf(o.GetType()), Type = o.GetType() });
        }

        static IntPtr MemberID(IntPtr clazz, string name, string sig, bool isStatic)
        {
            JavaClassRef cls = AndroidJavaBridge.Get(clazz) as JavaClassRef;
            if (cls == null)
            {
                AndroidJavaBridge.Log("ID of " + name + " on a null class");
                return IntPtr.Zero;
            }
            // Unity's AndroidJNI.GetMethodID and GetFieldID go to JNI, which gives zero with
            // NoSuchMethodError or NoSuchFieldError pending for an unknown member; this stub hands
            // out an ID for any name and signature, so a bad name only shows up at the call or
            // field read, which logs it and gives the default.
            return AndroidJavaBridge.NewRef(new JavaMemberRef { Class = cls, Name = name, Signature = sig, IsStatic = isStatic });
        }

        public static IntPtr GetMethodID(IntPtr clazz, string name, string sig) { return MemberID(clazz, name, sig, false); }
        public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) { return MemberID(clazz, name, sig, true); }
        public static IntPtr GetFieldID(IntPtr clazz, string name, string sig) { return MemberID(clazz, name, sig, false); }
        public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig) { return MemberID(clazz, name, sig, true); }

        static object Call(IntPtr obj, IntPtr methodID, jvalue[] args)
        {
            JavaMemberRef m = AndroidJavaBridge.Get(methodID) as JavaMemberRef;
            object target = m != null && m.IsStatic ? null : AndroidJavaBridge.Get(obj);
            if (m == null || m.Class.Type == null || (!m.IsStatic && target == null))
            {
                AndroidJavaBridge.Log("call " + (m == null ? "of no method" : m.Class.Name + "." + m.Name));
                return null;
            }
            bool found;
            object result = AndroidJavaBridge.Invoke(m.Class.Type, target, m.Name, AndroidJavaBridge.FromJValues(m.Signature, args), out found);
            if (!found)
                AndroidJavaBridge.Log("call " + m.Class.Name + "." + m.Name + m.Signature);
            return result;
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return AndroidJavaBridge.NewRef(Call(obj, methodID, args)); }
        public static string CallStringMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return AndroidJavaBridge.ConvertResult<string>(Call(obj, methodID, args)); }
        public static int CallIntMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { return AndroidJavaBridge.ConvertResult<int>(Call(obj, methodID, args)); }
        public static void CallVoidMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { Call(obj, methodID, args); }

        static object Field(IntPtr obj, IntPtr fieldID)
        {
            JavaMemberRef f = AndroidJavaBridge.Get(fieldID) as JavaMemberRef;
            object target = f != null && f.IsStatic ? null : AndroidJavaBridge.Get(obj);
            bool found = false;
            object value = null;
            if (f != null && f.Class.Type != null && (f.IsStatic || target != null))
                value = AndroidJavaBridge.GetField(f.Class.Type, target, f.Name, out found);
            if (!found)
                AndroidJavaBridge.Log("field " + (f == null ? "of no ID" : f.Class.Name + "." + f.Name));
            return value;
        }

        public static IntPtr GetObjectField(IntPtr obj, IntPtr fieldID) { return AndroidJavaBridge.NewRef(Field(obj, fieldID)); }
        public static string GetStringField(IntPtr obj, IntPtr fieldID) { return AndroidJavaBridge.ConvertResult<string>(Field(obj, fieldID)); }
        public static IntPtr GetStaticObjectField(IntPtr clazz, IntPtr fieldID) { return AndroidJavaBridge.NewRef(Field(clazz, fieldID)); }

        public static IntPtr GetObjectArrayElement(IntPtr array, int index)
        {
            Array a = AndroidJavaBridge.Get(array) as Array;
            if (a == null || index < 0 || index >= a.Length)
            {
                AndroidJavaBridge.Log("GetObjectArrayElement " + index);
                return IntPtr.Zero;
            }
            return AndroidJavaBridge.NewRef(a.GetValue(index));
        }

        public static IntPtr NewByteArray(int size) { return AndroidJavaBridge.NewRef(new byte[size]); }

        public static byte[] FromByteArray(IntPtr array)
        {
            byte[] a = AndroidJavaBridge.Get(array) as byte[];
            return a == null ? null : (byte[])a.Clone();
        }

        public static void DeleteLocalRef(IntPtr obj) { AndroidJavaBridge.DeleteRef(obj); }
    }
}
