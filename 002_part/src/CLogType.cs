/// <summary>
/// Plugins receive CLog messages at or above their Level, compared as CLogType values.
/// </summary>
public interface ICLogPlugin
{
    int Level { get; }
    void Log(CLogType logType, string content);
    UnityEngine.ILogHandler LogHandler { get; set; }
}

public enum CLogType
{
    Info,  // Info
    Debug,  // debug
    Warning, // warning
    Error,  // error
    Fatal, // fatal
}
