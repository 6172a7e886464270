// Stand-in for the Lua debugger plug-in's Logger (the log entry points ULDebug binds to): each one writes to
// the engine's log.
namespace LuaDebugger
{
    public static class Logger
    {
        public static void LogDebug(object message) { UnityEngine.Debug.Log(message); }
        public static void Log(object message) { UnityEngine.Debug.Log(message); }
        public static void Log2(object message, UnityEngine.Object context) { UnityEngine.Debug.Log(message, context); }
        public static void LogError(object message) { UnityEngine.Debug.LogError(message); }
        public static void LogError2(object message, UnityEngine.Object context) { UnityEngine.Debug.LogError(message, context); }
        public static void LogWarning(object message) { UnityEngine.Debug.LogWarning(message); }
        public static void LogWarning2(object message, UnityEngine.Object context) { UnityEngine.Debug.LogWarning(message, context); }
    }
}
