/*
 * Hands out copies of preObj, reusing a copy only once residenceTime seconds have passed since it
 * was last handed out; until then each call makes a new copy, so the list grows with demand, and
 * ClearObj destroys all copies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelneLor
{
    /// <summary>
    /// 管理表现对象的创建，回收。
    /// 表现对象被回收后，时间区间内再使用这个对象会重新分配一个新对象
    /// </summary>
    class ObjUsePool
    {
        float residenceTime;
        GameObject preObj;
        List<NodeData> usePool = MemoryManage.Create<List<NodeData>>(new List<NodeData>());

        public ObjUsePool(float residenceTime, GameObject preObj)
        {
            this.residenceTime = residenceTime;
            this.preObj = preObj;
        }

        public GameObject GetObj()
        {
            if (usePool.Count > 0)
            {
                NodeData nodeData = usePool[0];
                // Every entry is added or moved to the end with expiry now + residenceTime, so the
                // list stays in expiry order and only the head can be the first expired; e.g.
                // residenceTime 2, handed out at t=5, reusable from t=7.
                if (nodeData.expireTime <= Time.time)
                {
                    nodeData.expireTime = Time.time + residenceTime;
                    usePool.RemoveAt(0);
                    usePool.Add(nodeData);
                    return nodeData.obj;
                }
            }

            GameObject iObj = preObj.InstantiateFromPreobj(null);
            usePool.Add(MemoryManage.Create<NodeData>(new NodeData { obj = iObj, expireTime = Time.time + residenceTime }));
            return iObj;
        }

        public void ClearObj()
        {
            for (int i = 0, imax = usePool.Count; i < imax; i++)
            {
                UnityEngine.Object.DestroyImmediate(usePool[i].obj);
            }
            usePool.Clear();
        }

        public GameObject resource { get { return preObj; } }

        class NodeData
        {
            public GameObject obj;
            public float expireTime;
        }
    }
}
