/*
 * Runs per-frame work for code outside MonoBehaviours: actions registered in four static lists are
 * invoked from this component's Update, FixedUpdate, LateUpdate and OnGUI. Each action runs inside
 * its own try block, so an exception is logged and the remaining actions still run. Only one
 * GameLoop may exist. GameGC is a separate component that forces a generation-0 collection every
 * 32 frames.
 */
using System;
using System.Collections.Generic;
using MonoEX;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;


//游戏循环器
public class GameLoop : MonoBehaviour
{
    public static GameLoop Single = null;

    static readonly List<Action> mUpdates = new List<Action>();
    public static void RegUpdate(Action action)
    {
        // An action already in the list is ignored, so each registered delegate runs at most once
        // per pass; removing an absent action does nothing.
        if (!mUpdates.Contains(action))
        {
            mUpdates.Add(action);
        }
    }
    public static void UnRegUpdate(Action action)
    {
        mUpdates.Remove(action);
    }

    static readonly List<Action> mFixedUpdates = new List<Action>();
    public static void RegFixedUpdate(Action action)
    {
        if (!mFixedUpdates.Contains(action))
        {
            mFixedUpdates.Add(action);
        }
    }
    public static void UnRegFixedUpdate(Action action)
    {
        mFixedUpdates.Remove(action);
    }

    static readonly List<Action> mLateUpdates = new List<Action>();
    public static void RegLateUpdate(Action action)
    {
        if (!mLateUpdates.Contains(action))
        {
            mLateUpdates.Add(action);
        }
    }
    public static void UnRegLateUpdate(Action action)
    {
        mLateUpdates.Remove(action);
    }

    static readonly List<Action> mOnGUIs = new List<Action>();
    public static void RegGUI(Action action)
    {
        if (!mOnGUIs.Contains(action))
        {
            mOnGUIs.Add(action);
        }
    }
    public static void UnRegGUI(Action action)
    {
        mOnGUIs.Remove(action);
    }

    void Awake()
    {
        if (null != Single) { throw new Exception("多个GameLoop对象"); }
        Single = this;
    }

    void Update()
    {
        // Count is re-read on every pass, so an action registered during this loop also runs in
        // the current frame.
        for (int i = 0; i < mUpdates.Count; i++)
        {
            try
            {
                mUpdates[i]();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }
        // Coroutines and then the timeline are stepped after the registered actions, each in its
        // own try so a failure in one does not skip the other.
        try
        {
            CoroutineManage.Single.ProcessCoroutines();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }

        try 
        {
            QKTimeLine.UpdateFrame();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    void FixedUpdate()
    {
        for (int i = 0; i < mFixedUpdates.Count; i++)
        {
            try
            {
                mFixedUpdates[i]();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < mLateUpdates.Count; i++)
        {
            try
            {
                mLateUpdates[i]();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }
    }

    void OnGUI()
    {
        for (int i = 0; i < mOnGUIs.Count; i++)
        {
            try
            {
                mOnGUIs[i]();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }
    }
}

//游戏GC垃圾收集 用于临时GC处理
class GameGC : MonoBehaviour
{
    uint mFrameDelay;
    void Update()
    {
        // The test uses the value before the increment: it reads 0 through 31 over 32 frames, and
        // on the 32nd (value 31) a collection runs and the count resets.
        if (mFrameDelay++ > 30)
        {
            mFrameDelay = 0;
            // Only generation 0 is collected, and Optimized mode lets the runtime skip the
            // collection when it judges it not worthwhile.
            GC.Collect(0, GCCollectionMode.Optimized);
        }
    }
}
