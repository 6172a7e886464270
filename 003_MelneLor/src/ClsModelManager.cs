/*
 * Creates models for Lua or C# callers and hands back an integer ID per request. Each CreateModel
 * overload raises the shared counter and builds a ClsModelInfo that carries CreateCallBack. It
 * stores that info in m_MeshObjDict and a pending CatchModelFun in m_Dict under the same ID, then
 * passes the info to ClsCreateModel.Single.CreateModelObj. A successful CreateCallBack plays
 * effect particles, calls back into Lua and drops the pending entry, while the info stays until
 * DestroyByID.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LuaInterface;

/// <summary>
/// 模型管理
/// </summary>
public class ClsModelManager
{
    /// <summary>
    /// Last ID handed out, starting at 0 so the first model gets 1. It rises before parentObj is
    /// checked: after IDs 1 and 2, a call with a null parent returns -1 and the next good call
    /// returns 4.
    /// </summary>
    private static int Index = 0;

    /// <summary>
    /// Pending creations holding the caller's Lua table, object and function; only a successful
    /// CreateCallBack removes an entry.
    /// </summary>
    private static Dictionary<int, CatchModelFun> m_Dict = new Dictionary<int, CatchModelFun>();

    private static Dictionary<int, ClsModelInfo> m_MeshObjDict = MemoryManage.Create<Dictionary<int, ClsModelInfo>>(new Dictionary<int, ClsModelInfo>());  

    /// <summary>
    /// 创建模型
    /// </summary>
    /// <param name="luaTable">传入参数表</param>
    /// <param name="luaObj">lua对象</param>
    /// <param name="luaFun">创建回调函数</param>
    /// <returns></returns>
    public static int CreateModel(LuaTable luaTable, object luaObj, LuaFunction luaFun)
    {
        // The table is read from Lua index 1: model ID, parent GameObject, tag name, and ModelType
        // as a number. A null or shorter table returns -1.
        if (luaTable == null || luaTable.Length < 4)
        {
            CLog.LogError("ModelLoader.CreateMesh luaTable == null or luaTable.Length < 4");
            return -1;
        }
        // int.Parse throws if an entry's text is not an integer, and the cast throws if entry 2 is
        // not a GameObject.
        int modelID = int.Parse(luaTable[1].ToString());
        GameObject parentObj = (GameObject)luaTable[2];
        string TagName = luaTable[3].ToString();
        ModelType modelType = (ModelType)int.Parse(luaTable[4].ToString());
        Vector3 pos = Vector3.zero;
        Index = Index + 1;
        if (parentObj == null)
        {
            CLog.LogError("ModelLoader.CreateMesh parentObj == null");
            return -1;
        }
        ClsModelInfo info = MemoryManage.Create<ClsModelInfo>(new ClsModelInfo(modelID, parentObj, pos, TagName, modelType, Index, CreateCallBack));
        CatchModelFun catchModel = MemoryManage.Create<CatchModelFun>(new CatchModelFun(info, luaTable, luaObj, luaFun));
        // Both entries exist before CreateModelObj is called, so they are in place even if the
        // callback fires during that call.
        m_MeshObjDict.Add(Index, info);
        m_Dict.Add(Index, catchModel);
        ClsCreateModel.Single.CreateModelObj(info);
        return Index;
    }

    /// <summary>
    /// Like the overload above, but the model is placed at p instead of Vector3.zero.
    /// </summary>
    public static int CreateModel(LuaTable luaTable, Vector3 p, object luaObj, LuaFunction luaFun)
    {
        if (luaTable == null || luaTable.Length < 4)
        {
            CLog.LogError("ModelLoader.CreateMesh luaTable == null or luaTable.Length < 4");
            return -1;
        }
        int modelID = int.Parse(luaTable[1].ToString());
        GameObject parentObj = (GameObject)luaTable[2];
        string TagName = luaTable[3].ToString();
        ModelType modelType = (ModelType)int.Parse(luaTable[4].ToString());
        Vector3 pos = p;
        Index = Index + 1;
        if (parentObj == null)
        {
            CLog.LogError("ModelLoader.CreateMesh parentObj == null");
            return -1;
        }
        ClsModelInfo info = MemoryManage.Create<ClsModelInfo>(new ClsModelInfo(modelID, parentObj, pos, TagName, modelType, Index, CreateCallBack));

        CatchModelFun catchModel = MemoryManage.Create<CatchModelFun>(new CatchModelFun(info, luaTable, luaObj, luaFun));
        m_MeshObjDict.Add(Index, info);
        m_Dict.Add(Index, catchModel);

        ClsCreateModel.Single.CreateModelObj(info);

        return Index;
    }

    /// <summary>
    /// c#层调用
    /// </summary>
    /// <param name="modelID"></param>
    /// <param name="parentObj"></param>
    /// <param name="TagName"></param>
    /// <param name="modelType"></param>
    /// <returns></returns>
    public static int CreateModel(int modelID, GameObject parentObj, string TagName, ModelType modelType)
    {
        // For C# callers the pending entry has no Lua function, so CreateCallBack only plays
        // effects for this model.
        Index = Index + 1;
        if (parentObj == null)
        {
            CLog.LogError("ModelLoader.CreateMesh parentObj == null");
            return -1;
        }
        ClsModelInfo info = MemoryManage.Create<ClsModelInfo>(new ClsModelInfo(modelID, parentObj, TagName, modelType, Index, CreateCallBack));
        CatchModelFun catchModel = MemoryManage.Create<CatchModelFun>(new CatchModelFun(info, null, null, null));

        m_MeshObjDict.Add(Index, info);
        m_Dict.Add(Index, catchModel);
        ClsCreateModel.Single.CreateModelObj(info);

        return Index;
    }
    public static int CreateModel(int modelID, GameObject parentObj, Vector3 pos, string TagName, ModelType modelType)
    {
        Index = Index + 1;
        if (parentObj == null)
        {
            CLog.LogError("ModelLoader.CreateMesh parentObj == null");
            return -1;
        }
        ClsModelInfo info = MemoryManage.Create<ClsModelInfo>(new ClsModelInfo(modelID, parentObj, pos, TagName, modelType, Index, CreateCallBack));
        CatchModelFun catchModel = MemoryManage.Create<CatchModelFun>(new CatchModelFun(info, null, null, null));

        m_MeshObjDict.Add(Index, info);
        m_Dict.Add(Index, catchModel);
        ClsCreateModel.Single.CreateModelObj(info);

        return Index;
    }

    /// <summary>
    /// param[0] is the success flag and param[1] the ClsModelInfo. On failure nothing changes, so
    /// the m_Dict entry stays. On success for a pending ID, the Lua function gets (luaObj, luaTab,
    /// ID), and then the entry is disposed and removed, so a repeat report for that ID does
    /// nothing.
    /// </summary>
    private static void CreateCallBack(object[] param)
    {
        bool isok = (bool)param[0];

        if (isok)
        {
            ClsModelInfo info = (ClsModelInfo)param[1];
            if (info != null)
            {
                if (m_Dict.ContainsKey(info.Index))
                {
                    if (info.MType == ModelType.MT_Fx)
                    {
                        if (info.Obj != null)
                        {
                            // GetComponentsInChildren includes the model's root, so a particle
                            // system on the root plays too.
                            ParticleSystem[] partiArr = info.Obj.GetComponentsInChildren<ParticleSystem>();
                            for (int i = 0; i < partiArr.Length; i++)
                            {
                                partiArr[i].Play();
                            }
                        }
                    }
                    CatchModelFun catchModel = m_Dict[info.Index];

                    if (catchModel != null)
                    {
                        if (catchModel.luaFun != null)
                        {
                            catchModel.luaFun.BeginPCall();
                            catchModel.luaFun.Push(catchModel.luaObj);
                            catchModel.luaFun.Push(catchModel.luaTab);
                            catchModel.luaFun.Push(info.Index);
                            catchModel.luaFun.PCall();
                            catchModel.luaFun.EndPCall();
                        }
                    }

                    catchModel.Dispose();
                    m_Dict.Remove(info.Index);
                }
            }
        }
    }

    public static GameObject GetObjByID(int index)
    {
        if (m_MeshObjDict.ContainsKey(index) && m_MeshObjDict[index] != null)
        {
            return m_MeshObjDict[index].Obj;
        }
        return null;
    }

    /// <summary>
    /// Unlike its neighbours this is an instance method, so Lua calls it on a ClsModelManager
    /// object.
    /// </summary>
    public ClsModelInfo GetModelInfoByID(int index)
    {
        if (m_MeshObjDict.ContainsKey(index))
        {
            return m_MeshObjDict[index];
        }
        return null;
    }

    /// <summary>
    /// Unknown IDs are ignored, and a still-pending m_Dict entry for the ID is left in place.
    /// </summary>
    public static void DestroyByID(int index)
    {
        if (m_MeshObjDict.ContainsKey(index))
        {
            m_MeshObjDict[index].Dispose();
            m_MeshObjDict.Remove(index);
        }
    }

}
