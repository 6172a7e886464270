/*
 * Instantiates model prefabs from resource packets one at a time through a singleton work queue.
 * CreateModelObj enqueues a ClsModelInfo and starts coCreateModel on the shared CoroutineManage if
 * no worker is running, and m_coIsRuning keeps a second worker from starting. The worker drains
 * the queue: it steps each model's LoadPackets, instantiates the prefab under the model's parent,
 * positions it, and reports through callBack with an object array of a success flag, the model and
 * the created object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using System;

/// <summary>
/// 资源管理器
/// </summary>
public class ClsCreateModel
{
    private static ClsCreateModel inst = null;
    /// <summary>
    /// The instance is created on first access.
    /// </summary>
    public static ClsCreateModel Single
    {
        get
        {
            if (inst == null)
            {
                inst = MemoryManage.Create(new ClsCreateModel());
            }
            return inst;
        }
    }

    Queue<ClsModelInfo> mWaitingLoad = MemoryManage.Create(new Queue<ClsModelInfo>());
    /// <summary>
    /// Set before the worker starts and cleared only once the queue is empty, so models queued
    /// during a run are handled by that same run.
    /// </summary>
    private bool m_coIsRuning = false;

    public void CreateModelObj(ClsModelInfo meshInfo)
    {
        mWaitingLoad.Enqueue(meshInfo);
        if (!m_coIsRuning)
        {
            m_coIsRuning = true;
            MonoEX.SingletonAuto<MonoEX.CoroutineManage>.Single.StartCoroutine(coCreateModel());
        }
    }

    IEnumerator coCreateModel()
    {
        while (mWaitingLoad.Count > 0)
        {
            ClsModelInfo model = mWaitingLoad.Dequeue();
            if (model == null)
            {
                CLog.LogError(" coCreateModel model is null continue ");
                continue;
            }
            IEnumerator it = model.LoadPackets();
            // The inner coroutine is stepped by hand while the worker waits one frame per step, so
            // the values it yields never reach Unity.
            while (it.MoveNext())
            {
                yield return null;
            }
            if (!model.isLoad|| model.ModelData == null)
            {
                CLog.LogError(" coCreateModel model packets load failed " + model.TagName);
                if (model.callBack != null)
                {
                    // Load failures report {false, model, null} and then dispose the model.
                    model.callBack(MemoryManage.Create(new object[] { false, model, null }));
                }
                model.Dispose();
                continue;
            }

            GameObject map_Obj = null;
            try
            {
                // A missing parent disposes the model without calling callBack.
                if (model.ParentObj == null)
                {
                    CLog.LogError("model.ParentObj == null" + model.ModelData.DisplayName);
                    model.Dispose();
                    continue;
                }
                // The prefab comes from the second dependent packet under the name DisplayName +
                // ".prefab", so ModelData.dependPackets needs at least two entries.
                map_Obj = GameObjectExtension.InstantiateFromPacket(model.ModelData.dependPackets[1], model.ModelData.DisplayName + ".prefab", model.ParentObj);
            }
            catch(Exception ex)
            {
                // The exception is logged and map_Obj stays null, so the failure branch below
                // handles it.
                CLog.LogError("InstantiateFromPacket is err " + ex.ToString());
            }
            if (map_Obj == null)
            {
                if (model.callBack != null)
                {
                    CLog.LogError(" coCreateModel model Instantiate is failed " + model.TagName);
                    model.callBack(MemoryManage.Create(new object[] { false, model, null }));
                }
                // The error is logged and the model skipped, so the loop goes on with the queue.
                CLog.LogError(string.Format("实例化关卡模型错误， packet:{0} wndName:{1}", model.ModelData.dependPackets[1], model.ModelData.DisplayName));
                continue;
            }
            //  地图转换父元素
            map_Obj.transform.parent = model.ParentObj.transform;
            map_Obj.transform.localScale = Vector3.one;
            map_Obj.transform.localEulerAngles = Vector3.zero;
            map_Obj.transform.localPosition = model.pos;
            map_Obj.name = model.ModelData.DisplayName;
            // 返回通知模型加载成功
            model.Obj = map_Obj;
            if (model.callBack != null)
            {
                // Success reports {true, model, map_Obj} after storing the object in model.Obj.
                model.callBack(MemoryManage.Create(new object[] { true, model, map_Obj }));
            }
        }

        // Once this is cleared, the next CreateModelObj call starts a new worker.
        m_coIsRuning = false;
    }
}
