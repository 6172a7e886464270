// Stand-in for the Unity engine's logging (Debug, ILogger, ILogHandler, LogType): messages are written to the console
// and passed to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        bool logEnabled { get; set; }
        void Log(LogType logType, object message);
    }

    public partial class Logger : ILogger
    {
        public Logger(ILogHandler logHandler)
        {
            this.logHandler = logHandler;
            logEnabled = true;
        }

        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; }

        public void Log(LogType logType, object message)
        {
            // A null message prints as an empty string here, while Unity's Logger prints "Null"
            // and formats IFormattable messages with the invariant culture.
            if (logEnabled)
                logHandler.LogFormat(logType, null, "{0}", message);
        }

        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            if (logEnabled)
                logHandler.LogFormat(logType, context, format, args);
        }

        public void LogException(Exception exception, Object context)
        {
            if (logEnabled)
                logHandler.LogException(exception, context);
        }
    }

    // The engine's own handler: writes to the console and raises Application.logMessageReceived.
    partial class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            // With no arguments the format is printed as it stands, so "{{" stays doubled. Unity's
            // handler always runs string.Format, which turns "{{" into "{".
            string text = args == null || args.Length == 0 ? format : string.Format(format, args);
            Console.WriteLine(logType == LogType.Log ? text : logType + ": " + text);
            Application.CallLogCallback(text, logType == LogType.Log ? "" : Environment.StackTrace, logType);
        }

        public void LogException(Exception exception, Object context)
        {
            Console.WriteLine("Exception: " + exception);
            Application.CallLogCallback(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }
    }

    public static partial class Debug
    {
        static readonly ILogger s_Logger = new Logger(new ConsoleLogHandler());

        public static ILogger logger { get { return s_Logger; } }
        public static ILogger unityLogger { get { return s_Logger; } }

        public static void Log(object message) { s_Logger.Log(LogType.Log, message); }
        public static void Log(object message, Object context) { s_Logger.LogFormat(LogType.Log, context, "{0}", message); }
        public static void LogWarning(object message) { s_Logger.Log(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { s_Logger.LogFormat(LogType.Warning, context, "{0}", message); }
        public static void LogError(object message) { s_Logger.Log(LogType.Error, message); }
        public static void LogError(object message, Object context) { s_Logger.LogFormat(LogType.Error, context, "{0}", message); }
        public static void LogFormat(string format, params object[] args) { s_Logger.LogFormat(LogType.Log, null, format, args); }
        public static void LogWarningFormat(string format, params object[] args) { s_Logger.LogFormat(LogType.Warning, null, format, args); }
        public static void LogErrorFormat(string format, params object[] args) { s_Logger.LogFormat(LogType.Error, null, format, args); }
        public static void LogException(Exception exception) { s_Logger.LogException(exception, null); }
    }
}
