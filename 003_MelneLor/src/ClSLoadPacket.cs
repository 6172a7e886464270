/*
 * Holds one request to load a named set of resource packets and then notify a Lua function. The
 * constructor copies the packet names, and LoadPackets is a coroutine that builds a PacketLoader,
 * waits until it is ready, records the outcome in loadState, and calls the Lua function with the
 * Lua object, the tag and the index. Dispose unloads the packets and drops the references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ClSLoadPacket
{
    public List<string> dependPackets = MemoryManage.Create(new List<string>());
    public string TagName;
    /// <summary>
    /// index is not assigned in this class; whatever value the caller sets is passed to the Lua
    /// callback as its third argument.
    /// </summary>
    public int index;
    /// <summary>
    /// Holds 0 while loading, 1 on success and -1 on failure.
    /// </summary>
    public int loadState;

    public object luaObj;
    public LuaFunction luaFun;
    public PacketLoader packLoader = null;

    public ClSLoadPacket(string tagName, string[] depPackets , object lObj , LuaFunction lFun)
    {
        packLoader = null;
        TagName = tagName;
        loadState = 0;
        luaObj = lObj;
        luaFun = lFun;
        if (dependPackets == null)
        {
            dependPackets = MemoryManage.Create(new List<string>());
        }
        // The names are appended to the list, and passing a null array makes AddRange throw.
        dependPackets.AddRange(depPackets);
    }

    public IEnumerator LoadPackets()
    {
        loadState = 0;
        if ( dependPackets.Count == 0)
        {
            CLog.LogErrorFormat("dependPackets.Count == 0， TagName :{0}", TagName);
            loadState = -1;
            yield break;
        }

        packLoader = PacketLoader.BuildLoader(PackType.Res, dependPackets, this);
        if (packLoader == null)
        {
            loadState = -1;
            yield break;
        }
        while (!packLoader.Ready)
        {
            yield return null;
        }
        loadState = 1;
        if (packLoader.HasError)
        {
            CLog.LogErrorFormat("ClSLoadPacket LoadPackets failded ， TagName :{0}", TagName);
            loadState = -1;
        }
        // The callback also runs after a loader error, when loadState is -1, but it is skipped on
        // the two early exits above.
        if (luaFun != null)
        {
            luaFun.BeginPCall();
            luaFun.Push(luaObj);
            luaFun.Push(TagName);
            luaFun.Push(index);
            luaFun.PCall();
            luaFun.EndPCall();
        }
    }

    public void Dispose()
    {
        if(packLoader!= null)
        {
            packLoader.UnLoad();
        }
        if (dependPackets != null)
        {
            dependPackets.Clear();
        }
        TagName = string.Empty;
        luaObj = null;
        luaFun = null;
    }
}
