/*
 * Checks that CLog passes each message only to the registered plugins whose level it reaches: a
 * plugin at the Warning level gets the error alone, while one at the Info level gets both the info
 * line and the error.
 */
using System.Collections.Generic;
using Xunit;

public class CLogTests
{
    class Plugin : ICLogPlugin
    {
        public int Level { get; set; }
        public UnityEngine.ILogHandler LogHandler { get; set; }
        public List<string> Got = new List<string>();
        /// <summary>
        /// Records each call as "type:content", so the assertions also check the log type CLog
        /// chose for Log and for LogError.
        /// </summary>
        public void Log(CLogType logType, string content) { Got.Add(logType + ":" + content); }
    }

    [Fact]
    public void MessageReachesOnlyPluginsWhoseLevelItMeets()
    {
        Game.Boot();
        var warnings = new Plugin { Level = (int)CLogType.Warning };
        var all = new Plugin { Level = (int)CLogType.Info };
        CLog.RegPlugin(warnings);
        CLog.RegPlugin(all);
        CLog.Log("hello");
        CLog.LogError("broken");
        Assert.Equal(new[] { "Error:broken" }, warnings.Got);
        Assert.Equal(new[] { "Info:hello", "Error:broken" }, all.Got);
    }
}
