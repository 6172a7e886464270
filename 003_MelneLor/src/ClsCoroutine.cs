/*
 * Records a started Unity coroutine together with an id and its start time.
 */
using UnityEngine;

/// <summary>
/// 协同
/// </summary>
class ClsCoroutine
{
    public int uid;
    public Coroutine co;
    public float beginTime;

    public ClsCoroutine(int u, Coroutine c, float bt)
    {
        uid = u;
        co = c;
        beginTime = bt;
    }
}
