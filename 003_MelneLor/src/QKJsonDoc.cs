/*
 * Lets Lua walk a multi-valued JSON node key by key and read a single value as a string.
 */
using System;
using LuaInterface;

public class QKJsonDoc
{
    public QKJsonDoc()
    {
    }
    public static void Foreach(QK_JsonMultipleValue value, LuaFunction luaFun)
    {
        try
        {
            foreach (System.Collections.Generic.KeyValuePair<string, QK_JsonValue> item in value)
            {
                luaFun.BeginPCall();
                luaFun.Push(item.Key);
                luaFun.Push(item.Value);
                // Each pair is one protected call with the key and value as arguments, and an
                // exception here is logged and rethrown, so the remaining pairs are skipped.
                luaFun.PCall();
                luaFun.EndPCall();
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e.ToString());
            throw e;
        }

    }

    public static string AsJsonValueStr(QK_JsonValue value)
    {
       return (string)(value as QK_JsonValue_Str);
    }
    


}
