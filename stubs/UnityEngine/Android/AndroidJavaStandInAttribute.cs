// Part of the stand-in for the Unity engine's Android bridge (no Unity counterpart): a .NET class marked
// with this attribute stands in for the Java class it names ("com.example.Foo"; a JNI name with slashes
// finds it too). Its public members are what the Java class would offer: static methods and fields for
// calls on the class, instance methods and fields for calls on its objects.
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
