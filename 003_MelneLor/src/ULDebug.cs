/*
 * Exposes logging entry points as public static delegate fields, bound by the static constructor
 * to the matching Logger methods. Callers log through ULDebug, and any level can be redirected at
 * run time by assigning its field.
 */
using LuaDebugger;
using UnityEngine;
using Debug = LuaDebugger.Debug;
using Logger = LuaDebugger.Logger;

public class ULDebug
{
    #region Delegate
    public delegate void LogFunc(object message);
    public delegate void Log2Func(object message, Object context);
    #endregion
    #region Variables
    public static LogFunc LogDebug;
    public static LogFunc Log;
    public static Log2Func Log2;
    public static LogFunc LogError;
    public static Log2Func LogError2;
    public static LogFunc LogWarning;
    public static Log2Func LogWarning2;
    //临时使用
    private static LogFunc LogDebugTemp;
    private static LogFunc LogTemp;
    private static Log2Func Log2Temp;
    private static LogFunc LogErrorTemp;
    private static Log2Func LogError2Temp;
    private static LogFunc LogWarningTemp;
    private static Log2Func LogWarning2Temp;
    #endregion
    #region C#Function
    /// <summary>
    /// Runs once, before any static member of ULDebug is first used, so each public delegate
    /// already points at Logger when first invoked.
    /// </summary>
    static ULDebug()
    {
        LogDebug = Logger.LogDebug;
        Log = Logger.Log;
        Log2 = Logger.Log2;
        LogError = Logger.LogError;
        LogError2 = Logger.LogError2;
        LogWarning = Logger.LogWarning;
        LogWarning2 = Logger.LogWarning2;
    }
    #endregion
}
