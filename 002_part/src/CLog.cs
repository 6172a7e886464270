/*
 * Routes the game's log calls and Unity's own Debug output through one switchable path. AutoInit
 * must run first: it saves Unity's existing handler and installs a private handler in its place.
 * CLog methods print through the saved handler and then notify registered plugins, filtered by
 * each plugin's level. Unity's own Debug messages pass through the same on/off switch but reach
 * only the console, not the plugins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class CLog
{
    static bool mEnable = true;
    /// <summary>
    /// Unity's original handler, captured by AutoInit; it stays null until then, and every print
    /// goes through it.
    /// </summary>
    static ILogHandler mLogHandler = null;

    static List<ICLogPlugin> mLogPlugins = new List<ICLogPlugin>();

    /// <summary>
    /// Call this once before logging; afterwards, Unity Debug calls reach PrintFormat and
    /// PrintException through UnityLogHandler.
    /// </summary>
    public static void AutoInit()
    {
        mLogHandler = Debug.logger.logHandler;
        Debug.logger.logHandler = new UnityLogHandler();
    }

    public static void SetEnable(bool enable)
    {
        mEnable = enable;
    }

    public static bool IsEnable()
    {
        return mEnable;
    }

    public static void Log(string message)
    {
        PrintFormat(LogType.Log, null, message, null);
        NotifyPlugins(CLogType.Info, message);
    }

    public static void LogDebug(string message)
    {
        PrintFormat(LogType.Log, null, message, null);
        NotifyPlugins(CLogType.Debug, message);
    }

    public static void LogWarning(string message)
    {
        PrintFormat(LogType.Warning, null, message, null);
        NotifyPlugins(CLogType.Warning, message);
    }

    public static void LogError(string message)
    {
        PrintFormat(LogType.Error, null, message, null);
        NotifyPlugins(CLogType.Error, message);
    }

    public static void LogFatal(string message)
    {
        // Fatal shows in Unity as an Error, but plugins still receive the distinct Fatal level.
        PrintFormat(LogType.Error, null, message, null);
        NotifyPlugins(CLogType.Fatal, message);
    }

    public static void LogFormat(string format, params object[] args)
    {
        Log(string.Format(format, args));
    }

    public static void LogDebugFormat(string format, params object[] args)
    {
        LogDebug(string.Format(format, args));
    }
    public static void LogWarningFormat(string format, params object[] args)
    {
        LogWarning(string.Format(format, args));
    }

    public static void LogException(Exception exception)
    {
        // Only the message text is forwarded; the stack trace and exception type are dropped.
        LogError(exception.Message);
    }

    public static void LogErrorFormat(string format, params object[] args)
    {
        LogError(string.Format(format, args));
    }

    public static void LogFatalFormat(string format, params object[] args)
    {
        LogFatal(string.Format(format, args));
    }

    public static void RegPlugin(ICLogPlugin plugin)
    {
        // A plugin that is already registered is ignored, so it is never notified twice.
        if (!mLogPlugins.Contains(plugin))
        {
            // Plugins get Unity's original handler, so they can write to the console without
            // re-entering CLog.
            plugin.LogHandler = mLogHandler;
            mLogPlugins.Add(plugin);
        }
    }

    private static void PrintException(Exception exception, Object context)
    {
        if (mEnable)
        {
            mLogHandler.LogException(exception, context);
        }
    }

    private static void PrintFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
    {
        if (mEnable)
        {
            // CLog passes raw text with null args, so it is printed as the argument of "{0}"; a
            // message like "a{b}" then appears literally instead of being parsed as a format
            // string.
            if (args == null)
            {
                mLogHandler.LogFormat(logType, context, "{0}", format);
            }
            else
            {
                mLogHandler.LogFormat(logType, context, format, args);
            }
        }
    }

    private static void NotifyPlugins(CLogType logType, string content)
    {
        if (mEnable)
        {
            for (int i = 0; i < mLogPlugins.Count; i++)
            {
                try
                {
                    var plugin = mLogPlugins[i];
                    // A plugin with Level 2 (Warning) receives Warning, Error and Fatal but not
                    // Info or Debug.
                    if (logType >= (CLogType)plugin.Level)
                    {
                        plugin.Log(logType, content);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }

    private class UnityLogHandler : ILogHandler
    {
        public UnityLogHandler()
        {

        }

        public void LogException(Exception exception, UnityEngine.Object context)
        {
            CLog.PrintException(exception, context);
        }

        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            CLog.PrintFormat(logType, context, format, args);
        }
    }
}
