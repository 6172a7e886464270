/*
 * Tracks one horse model shown in a UI window. The LoadPackets coroutine loads the packets listed
 * in its UIModelHorseInfo and sets isLoad once they are ready without error. Dispose destroys the
 * spawned object and unloads those packets. The Lua object, the Lua function and the C# callback
 * are only stored here, for code elsewhere to call.
 */
using System.Collections;
using UnityEngine;

class UIModelHorse
{
    public GameObject m_parent;
    public GameObject m_obj;
    public readonly UIModelHorseInfo ModelInfo;
    public System.Action<object[]> callBack;
    public string m_wndName;
    public PacketLoader packLoader;
    public bool isLoad;
    public int m_index;

    public object luaObj;
    public LuaInterface.LuaFunction luaFun;

    public UIModelHorse(UIModelHorseInfo modelInfo, GameObject parent, string wndName, object lObj, LuaInterface.LuaFunction lFun, System.Action<object[]> ck)
    {
        packLoader = null;
        m_wndName = wndName;
        ModelInfo = modelInfo;
        m_parent = parent;
        m_obj = null;
        callBack = ck;
        luaObj = lObj;
        luaFun = lFun;
    }

    public IEnumerator LoadPackets()
    {
        // Cleared first so that a caller polling isLoad never sees true before this load has
        // finished.
        isLoad = false;
        if (ModelInfo == null)
        {
            CLog.LogErrorFormat("UIModelHorse ModelInfo == nul， m_wndName :{0}", m_wndName);
            yield break;
        }

        packLoader = PacketLoader.BuildLoader(PackType.Res, ModelInfo.dependPackets, this);
        // Polls once per frame until the loader reports Ready.
        while (!packLoader.Ready)
            yield return null;

        isLoad = true;
        if (packLoader.HasError)
        {
            isLoad = false;
            CLog.LogErrorFormat("实例化UI模型错误， horseID:{0} ", ModelInfo.ID);
        }
    }

    public void Dispose()
    {
        if(m_obj != null)
        {
            GameObject.DestroyImmediate(m_obj);
            m_obj = null;
        }

        if (packLoader != null)
            packLoader.UnLoad();
        this.m_parent = null;
        m_wndName = string.Empty;
        isLoad = false;
        luaObj = null;
        luaFun = null;
    }
}
