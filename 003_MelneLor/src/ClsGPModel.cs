/*
 * Tracks one model whose packets are listed in a DisplayInfo, together with its parent, position,
 * completion callback and Lua references. LoadPackets is a coroutine that builds a PacketLoader,
 * waits until it is ready, and leaves isLoad true only when the loader reports no error. Dispose
 * destroys any created object, unloads the packets and clears the references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using System;

public class ClsGPModel
{
    public Action<object[]> callBack;                       //  完成回调
    public GameObject m_parent;
    public GameObject m_obj;

    public readonly DisplayInfo ModelInfo;
    public PacketLoader packLoader = null;

    public bool isLoad = false;
    public int uid = -1;
    public Vector3 pos = Vector3.zero;

    public object luaObj;
    public LuaFunction luaFun;

    public ClsGPModel(int u, DisplayInfo modelInfo, GameObject parent, Vector3 p, object lObj, LuaFunction lFun, Action<object[]> ck)
    {
        uid = u;
        packLoader = null;
        ModelInfo = modelInfo;
        m_parent = parent;
        m_obj = null;
        callBack = ck;
        luaObj = lObj;
        luaFun = lFun;
        pos = p;
    }

    public IEnumerator LoadPackets()
    {
        isLoad = false;
        // Without ModelInfo no loader is built and isLoad stays false.
        if (ModelInfo == null)
        {
            CLog.LogErrorFormat("UIModelHorse ModelInfo == nul");
            yield break;
        }

        packLoader = PacketLoader.BuildLoader(PackType.Res, ModelInfo.dependPackets, this);
        while (!packLoader.Ready)
        {
            yield return null;
        }
        isLoad = true;
        if (packLoader.HasError)
        {
            isLoad = false;
            CLog.LogErrorFormat("实例化UI模型错误， horseID:{0} ", ModelInfo.ID);
        }
    }
    public void Dispose()
    {
        if (m_obj != null)
        {
            // DestroyImmediate removes the object at once rather than at the end of the frame.
            GameObject.DestroyImmediate(m_obj);
            m_obj = null;
        }
        if (packLoader != null)
        {
            packLoader.UnLoad();
        }
        m_parent = null;
        isLoad = false;
        luaObj = null;
        luaFun = null;
    }
}
