/*
 * Tracks one batch of package loads requested from Lua. The constructor wraps a new list built
 * from the dependency names and sets loadState to STATUS_END. LoadPackets builds a Res loader for
 * those names and yields each frame until the loader is ready, then passes itself to
 * PacketMgr.Singleton.RunLoaderComplete. Dispose reports index and luaObj back to the Lua callback
 * before releasing it.
 */
using System.Collections.Generic;
using LuaFramework;

using UnityEngine;
using LuaInterface;
using System.Collections;

public class ClSLoadPacket
{
    public  ClSLoadPacket(string TagName, string[] dependPackets, object luaObj, LuaFunction luaFun)
    {
        this.TagName = TagName;
        this.dependPackets = MemoryManage.Create<List<string>>(new List<string>(dependPackets));
        this.luaObj = luaObj;
        this.luaFun = luaFun;
        this.index = 0;
        this.loadState = (int)PacketLoader.LOAD_STATUS.STATUS_END;
    }
    public string TagName;//从哪里调过来的
    public int index;//第几次调LoadPackets函数
    public int loadState;
    public object luaObj;
    public LuaFunction luaFun;
    public List<string> dependPackets;
    public PacketLoader packLoader;
    public IEnumerator LoadPackets()
    {

        packLoader = PacketLoader.BuildLoader(PackType.Res, dependPackets, this);

        while (!packLoader.Ready)
        {
            yield return null;
        }
        PacketMgr.Singleton.RunLoaderComplete(this);
    }


    public void Dispose()
    {
        dependPackets.Clear();
        // The callback must run before luaFun is disposed on the next line. Call Dispose only
        // once, because a second call finds dependPackets null.
        LuaEntry.LuaScriptMgr.CallLuaFunctionForCommon(luaFun, new object[] { index, luaObj });
        luaFun.Dispose();
        luaFun = null;
        luaObj = null;
        dependPackets = null;
        TagName = string.Empty;
        index = 0;
        loadState = (int)PacketLoader.LOAD_STATUS.STATUS_END;
    }


}
