/*
 * Tracks one UI model's owning window, parent object, Lua callback handles and its resource
 * loading. LoadPackets is a coroutine that builds a PacketLoader for the model's dependency
 * packets, falling back to the list of display entry 1007 when the model has none. It then waits
 * until the loader is Ready and leaves isLoad true only if no error occurred. Dispose destroys the
 * instance, unloads the packets and clears the references.
 */
using System;
using System.Collections;
using LuaInterface;
using UnityEngine;
class UIModel
{
    public Action<object[]> callBack = null;
    public string m_wndName;
    public GameObject m_parent;
    public GameObject m_obj;
    public readonly UIModelInfo ModelInfo;
    public PacketLoader packLoader;
    public ModelType m_modelType;
    public int m_index;

    public bool isLoad;

    public object luaObj;
    public LuaFunction luaFun;

    public UIModel(UIModelInfo modelInfo, GameObject parent, string wndName, object lObj, LuaFunction lFun, Action<object[]> ck)
    {
        packLoader = null;
        this.m_wndName = wndName;
        this.ModelInfo = modelInfo;
        this.m_parent = parent;
        this.m_obj = null;
		this.callBack = ck;
        this.isLoad = false;

        this.luaObj = lObj;
        this.luaFun = lFun;
    }

    /// <summary>
    /// Must be driven as a coroutine; isLoad stays false until the loader finishes.
    /// </summary>
    public IEnumerator LoadPackets()
    {
        isLoad = false;

        if (ModelInfo == null)
        {
            CLog.LogErrorFormat("UIModel ModelInfo == nul， m_wndName :{0}", m_wndName);
            yield break; 
        }

        if (ModelInfo.dependPackets.Count == 0)
        {
            UIModelInfo tempInfo = MonoEX.Singleton<SData_UIModelDisplay>.Single.Get(1007);
            packLoader = PacketLoader.BuildLoader(PackType.Res, tempInfo.dependPackets, this);
        }
        else
        {
            packLoader = PacketLoader.BuildLoader(PackType.Res, ModelInfo.dependPackets, this);
        }

        // Polls the loader once per frame.
        while (!packLoader.Ready)
        {
            yield return null;
        }

        isLoad = true;

        if (packLoader.HasError)
        {
            CLog.LogErrorFormat("实例化UI模型错误， HeroID:{0} ", ModelInfo.ID);
            // No yield separates this from the line that set isLoad true, so code in later frames
            // sees isLoad true only after an error-free load.
            isLoad = false;
        }
    }

    public void Dispose()
    {
        if (m_obj != null)
        {
            GameObject.DestroyImmediate(m_obj);
            m_obj = null;
        }

        if (packLoader != null)
            packLoader.UnLoad();
        m_parent = null;
        m_wndName = string.Empty;

        luaObj = null;
        luaFun = null;
    }
}
