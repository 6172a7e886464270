// Part of the stand-in for the Unity engine's Android bridge (no Unity counterpart): a .NET class marked
// with this attribute stands in for the Java class it names ("com.example.Foo"; a JNI name with slashes
// finds it too). Its public members are what Java code would offer: static members for static calls and
// fields, instance members for calls on its objects, constructors for `new AndroidJavaObject(name, ...)`.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class AndroidJavaStandInAttribute : Attribute
    {
        public AndroidJavaStandInAttribute(string javaClassName)
        {
            JavaClassName = javaClassName;
        }

        public string JavaClassName { get; private set; }
    }
}
