/*
 * Lets Lua walk a table from C#. Foreach copies the table into a Hashtable and calls the function
 * with each key and value, stopping early when the function returns true.
 */
using LuaInterface;
using System.Collections;

public class QKCSharp
{
    public static void Foreach(LuaTable tb, LuaFunction luaFun)
    {
        LuaDictTable Dictables = tb.ToDictTable();
        Hashtable hash = Dictables.ToHashtable();
        // Hashtable key order is unspecified, so the visit order may differ from Lua's.
        foreach (object k in hash.Keys)
        {
            luaFun.BeginPCall();
            luaFun.Push(k);
            luaFun.Push(hash[k]);
            luaFun.PCall();
            object ret = luaFun.CheckVariant();
            bool bValue = ret is bool && (bool)ret;
            luaFun.EndPCall();
            if (bValue) break;
        }
    }
}
