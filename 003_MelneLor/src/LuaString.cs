/*
 * Formatting and replace helpers for Lua. sformat uses its first argument as a .NET format string
 * when that argument is a string, filling it from the remaining arguments. Otherwise it
 * concatenates the ToString results of all arguments. Exceptions are logged to the Unity console,
 * and the result is then an empty string.
 */
using System;
using System.IO;
using UnityEngine;

public class LuaString
{
    //该方法存在垃圾因此不推荐使用。

    public static string sformat(params object[] args)
    {
        try
        {
            string temp = string.Empty;
            // With no arguments, the empty temp is returned.
            if (args.Length > 0)
            {
                // A null first argument returns a fixed error string instead of formatting.
                if (args[0] == null)
                {
                    string l = string.Empty;
                    for (int i = 1; i < args.Length; ++i)
                    {
                        l = l + args[i].ToString() + "      ";
                    }
                    return " Id2 is err";
                }
                // For example, sformat(5, "a") concatenates to "5a" because the first value is not
                // a string.
                if (args[0].GetType() != typeof(string))
                {
                    for (int i = 0; i < args.Length; ++i)
                    {
                        temp += args[i].ToString();
                    }
                    return temp;
                }
                object[] vs = MemoryManage.Create<object[]> (new object[args.Length - 1]);
                for (int i = 1; i < args.Length; ++i)
                {
                    vs[i - 1] = args[i];
                }
                // For example, sformat("{0}-{1}", 3, 4) copies 3 and 4 into vs and returns "3-4".
                return string.Format(args[0].ToString(), vs);

            }
            return temp;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e.ToString());
        }
        return string.Empty;

    }

    public static string Replace(string str, string oldStr, string newStr)
    {
        return str.Replace(oldStr, newStr);
    }
    public static string Replace(string str, char oldStr, char newStr)
    {
        return str.Replace(oldStr, newStr);
    }
}
