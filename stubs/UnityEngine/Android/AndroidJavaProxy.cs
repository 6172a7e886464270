// Stand-in for the Unity engine's AndroidJavaProxy: a C# object that implements a Java interface. A Java
// stand-in that was handed the proxy calls Invoke, which runs the proxy's own method of that name.
using System.Reflection;

namespace UnityEngine
{
    public partial class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;

        public AndroidJavaProxy(string javaInterface) : this(new AndroidJavaClass(javaInterface)) { }

        public AndroidJavaProxy(AndroidJavaClass javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            args = args ?? new object[0];
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    object result = m.Invoke(this, args);
                    return result == null ? null : (result as AndroidJavaObject ?? new AndroidJavaObject(result));
                }
            Debug.LogError("No such proxy method: " + GetType().Name + "." + methodName);
            return null;
        }
    }
}
