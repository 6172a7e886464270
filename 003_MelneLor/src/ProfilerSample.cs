/*
 * Static profiling hooks whose BeginSample and EndSample bodies are empty, so calls to them record
 * nothing.
 */
using UnityEngine;

/// <summary>
/// 使用这个来替换Unity的ProfilerSample
/// </summary>
public class ProfilerSample
{
    public static bool EnableProfilerSample = true;
    public static bool EnableFormatStringOutput = true;

    public static void BeginSample(string name)
    {
    }

    public static void BeginSample(string formatName, params object[] args)
    {
    }

    public static void EndSample()
    {
    }
}
