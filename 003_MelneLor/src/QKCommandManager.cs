/*
 * Lets Lua subscribe to QKCommand traffic by name and read or fill command parameters. mListener
 * maps each command name to one QKEvent that holds the Lua callbacks. The first subscription for a
 * name also registers CommandListenerForLua with QKCommand, so later commands of that name reach
 * every callback added for it. The other helpers wrap AddParam or read Params and Returns, with
 * defaults for missing keys.
 */
using System.Collections.Generic;
using QKSDKUtils;
using LuaInterface;

public class QKCommandManager
{
    #region Lua侦听器
    static Dictionary<string, QKEvent> mListener = MemoryManage.Create(new Dictionary<string, QKEvent>());

    public static int NewListener(string name, object obj, LuaFunction luaFun)
    {
        // Only the first listener for a name registers with QKCommand, so repeated names add
        // callbacks without registering a second handler.
        if (!mListener.ContainsKey(name))
        {
            mListener[name] = MemoryManage.Create(new QKEvent());

            QKCommand.RegListener(name, CommandListenerForLua);
        }

        mListener[name].AddCallback(obj, luaFun);

        return 0;
    }

    static void CommandListenerForLua(QKCommand cmd)
    {
        if (mListener.ContainsKey(cmd.Name))
        {
            if (mListener[cmd.Name] != null) mListener[cmd.Name].Call(cmd);
            else CLog.LogError("QKCommandManager CommandListenerForLua is error" + cmd.Name);
        }
    }
    #endregion //Lua侦听器

    public static QKCommand AddInt32(QKCommand tempCmd,string tempKey,int tempValue)
    {
        return tempCmd.AddParam(tempKey,tempValue);
    }

    public static QKCommand AddString(QKCommand tempCmd, string tempKey, string tempValue)
    {
        return tempCmd.AddParam(tempKey, tempValue);
    }

    public  static bool GetParamAsBool(QKCommand tempCmd,string tempKey)
    {
        if(tempCmd.Params.ContainsKey(tempKey))
            return (bool)tempCmd.Params[tempKey];

        return false;
    }
    public static int GetParamAsInt(QKCommand tempCmd, string tempKey)
    {
        // Parsing the value's text accepts both a stored 42 and a stored "42", giving 42. Text
        // that is not an integer throws a FormatException.
        if (tempCmd.Params.ContainsKey(tempKey))
            return int.Parse(tempCmd.Params[tempKey].ToString());
        return 0;
    }

    public static string GetReturnAsString(QKCommand tempCmd, string tempKey)
    {
        // A missing key gives an empty string, but a present value that is not a string gives
        // null.
        if (tempCmd.Returns.ContainsKey(tempKey))
            return tempCmd.Returns[tempKey] as string;
        return string.Empty;
    }
}
