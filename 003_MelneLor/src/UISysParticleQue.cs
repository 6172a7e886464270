/*
 * Keeps the render queue of the particle, mesh and skinned mesh renderers under this object in
 * step with an NGUI widget's draw call, or with the panel's starting queue when there is no draw
 * call. FixRenderQueue(true) computes the target queue, rescans the children, writes the queue
 * onto their materials and caches the renderers in three lists. FixRenderQueue(false) only
 * rewrites the cached renderers, and only when the target has changed. Start, OnEnable, a change
 * in panel scale, the panel's clip-move event and DelayUpdate all run a full pass. Update repeats
 * the full pass until initialisation settles, then, if isAlwaysUpdated is set, runs the cheaper
 * pass every updateTime seconds.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 用于修正 Widget 上特效的渲染队列，让特效跟随 Widget 的显示层级。
/// </summary>
public class UISysParticleQue : MonoBehaviour
{
    /// <summary>
    /// If left unset, Start looks it up on this object or its parents. When it has a drawCall, that
    /// queue is preferred over the panel's.
    /// </summary>
    public UIWidget widget;
    public UIPanel panel;

    /// <summary>
    /// Last queue written to the child materials. The default 3000 stays only while neither a draw
    /// call nor a panel has been found.
    /// </summary>
    public int renderQueue = 3000;
    /// <summary>
    /// Cleared in Start, and while false Update calls FixRenderQueue(true) every frame. In behind
    /// mode it turns true only once a draw call is found or the widget is missing, so the effect
    /// keeps retrying until the widget has a draw call.
    /// </summary>
    public bool mInitFlag;
    /// <summary>
    /// Offset added to the widget's draw call queue or to the panel's starting queue, but not used
    /// in behind mode. Example: draw call 3005 with offset 2 gives 3007.
    /// </summary>
    public int m_AddQueue;

    /// <summary>
    /// When true, the effect takes the queue one below the widget's draw call, so 3005 gives 3004.
    /// </summary>
    public bool isWidget_Behind;

    public bool isAlwaysUpdated;

    public float updateTime = 1;

    /// <summary>
    /// Last lossy scale seen on the panel. A difference from it triggers a full pass in Update.
    /// </summary>
    private Vector3 m_oldPanelScale = Vector3.one;

    /// <summary>
    /// Seconds since the last periodic pass. It grows every frame, including during initialisation.
    /// </summary>
    private float m_curTime=0;
    void Start ()
    {
        mInitFlag = false;
        if (panel == null)
        {
            panel = gameObject.GetComponentInParent <UIPanel>();
        }

        if (widget == null)
        {
            widget = gameObject.GetComponentInParent<UIWidget>();
        }

        // The draw call may not exist yet, so Update retries while mInitFlag is false.
        if (widget != null && widget.drawCall != null && mInitFlag == false)
        {
            FixRenderQueue(true);
        }

        if(panel)
        {
            // Both ResetRenderQueue overloads do a full pass. The handler is removed in OnDestroy
            // so the panel's event no longer calls this component.
            panel.onClipMove += ResetRenderQueue;
        }
	    
    }

    void Update()
    {
        // On the first frame this differs from the default Vector3.one whenever the panel is
        // scaled, so a full pass runs then.
        if (panel != null && m_oldPanelScale != panel.transform.lossyScale)
        {
            m_oldPanelScale = panel.transform.lossyScale;
            FixRenderQueue(true);
        }
        m_curTime += Time.deltaTime;
        // Initialisation ends after this frame unless behind mode is still waiting for a draw call
        // on an existing widget. The full pass below runs in either case.
        if (!mInitFlag)
        {
            if (isWidget_Behind == false)
            {
                mInitFlag = true;
            }
            else
            {
                if (widget == null)
                {
                    mInitFlag = true;
                }
            }
            FixRenderQueue(true);
        }
        else if (isAlwaysUpdated && m_curTime > updateTime)
        {
            // Periodic pass: resets the timer and rewrites materials only if the computed target
            // queue changed.
            m_curTime = 0;

            FixRenderQueue(false);
        }
    }

    void OnDestroy()
    {
        if (panel)
        {
            panel.onClipMove -= ResetRenderQueue;
        }
    }

    void OnEnable()
    {
        // Re-enabling may find a new draw call or changed children, so a full pass runs each time.
        FixRenderQueue(true);
    }

    /// <summary>
    /// With reset true it recomputes and rescans, and with false it reuses the cached lists. If
    /// both widget and panel are missing, renderQueue keeps its current value and is still applied.
    /// </summary>
    public void FixRenderQueue(bool reset)
    {
        if (reset)
        {
            if (widget != null && widget.drawCall != null)
            {
                if (isWidget_Behind)
                {
                    // Setting mInitFlag here also ends the retry loop in Update.
                    renderQueue = widget.drawCall.renderQueue - 1;
                    mInitFlag = true;
                }
                else
                {
                    renderQueue = widget.drawCall.renderQueue + m_AddQueue;
                }
            }
            else if (panel != null)
            {
                // Fallback when the widget or its draw call is missing. Example:
                // startingRenderQueue 3000 with offset 2 gives 3002.
                renderQueue = panel.startingRenderQueue + m_AddQueue;
            }

            // The lists are rebuilt from scratch, so renderers no longer in the hierarchy drop
            // out.
            mListParticleSystem.Clear();
            mListMeshRenderer.Clear();
            mListSkinMeshRenderer.Clear();
            // The true argument includes inactive children, so hidden effects already carry the
            // queue when they are shown.
            ParticleSystem[] renderers = GetComponentsInChildren<ParticleSystem>(true);
            if (renderers != null && renderers.Length > 0)
            {
                for (int i = 0, imax = renderers.Length; i < imax; ++i)
                {
                    ParticleSystem p = renderers[i];
                    Renderer meshRenderer = p.gameObject.GetComponent<Renderer>();
                    if(meshRenderer != null && meshRenderer.sharedMaterial != null )
                    {
                        // Particle renderers get the queue on sharedMaterial, the material asset
                        // shared by every renderer using it. The mesh and skinned loops below use
                        // .material.
                        meshRenderer.sharedMaterial.renderQueue = renderQueue;
                        mListParticleSystem.Add(meshRenderer);
                    }                                        
                }
            }
            MeshRenderer[] mreneder = GetComponentsInChildren<MeshRenderer>(true);
            if (mreneder != null && mreneder.Length > 0)
            {
                for (int i = 0, imax = mreneder.Length; i < imax; ++i)
                {
                    MeshRenderer m = mreneder[i];
                    if (m != null && m.material != null)
                    {
                        m.material.renderQueue = renderQueue;
                        mListMeshRenderer.Add(m);
                    }
                }
            }
            SkinnedMeshRenderer[] skinrenderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (skinrenderers != null && skinrenderers.Length > 0)
            {
                for (int i = 0, imax = skinrenderers.Length; i < imax; ++i)
                {
                    SkinnedMeshRenderer meshRenderer = skinrenderers[i];
                    if (meshRenderer != null && meshRenderer.material != null)
                    {
                        meshRenderer.material.renderQueue = renderQueue;
                        mListSkinMeshRenderer.Add(meshRenderer);
                    }
                }
            }
        }
        else
        {
            // If any one of the three lists is empty, this falls back to a full pass and returns.
            // The cheap path therefore runs only when at least one renderer of each kind was
            // cached.
            if (mListParticleSystem.Count < 1 || mListMeshRenderer.Count < 1 || mListSkinMeshRenderer.Count < 1)
            {
                FixRenderQueue(true);
                return;
            }
            bool isNeedFix = false;
            if (widget != null && widget.drawCall != null)
            {
                // Same formula as the full pass. Materials are touched only when the result
                // differs from the stored queue.
                int target = isWidget_Behind ? widget.drawCall.renderQueue - 1 : widget.drawCall.renderQueue + m_AddQueue;
                if (renderQueue != target)
                {
                    renderQueue = target;
                    isNeedFix = true;
                }
            }
            else if (panel != null && renderQueue != panel.startingRenderQueue + m_AddQueue)
            {
                renderQueue = panel.startingRenderQueue + m_AddQueue;
                isNeedFix = true;
            }
            if (isNeedFix)
            {
                if (mListParticleSystem != null && mListParticleSystem.Count > 0)
                {
                    // Walks backwards so RemoveAt does not skip the following entry. Renderers
                    // that are gone or have no material are pruned as they are met.
                    for (int i = mListParticleSystem.Count - 1; i >= 0; --i)
                    {
                        Renderer r = mListParticleSystem[i];
                        if (r != null && r.material != null)
                        {
                            r.material.renderQueue = renderQueue;
                        }
                        else
                        {
                            mListParticleSystem.RemoveAt(i);
                        }
                    }
                }
                if (mListMeshRenderer != null && mListMeshRenderer.Count > 0)
                {
                    for (int i = mListMeshRenderer.Count - 1; i >= 0; --i)
                    {
                        MeshRenderer meshRenderer = mListMeshRenderer[i];
                        if (meshRenderer != null && meshRenderer.material != null)
                        {
                            meshRenderer.material.renderQueue = renderQueue;
                        }
                        else
                        {
                            mListMeshRenderer.RemoveAt(i);
                        }
                    }
                }
                if (mListSkinMeshRenderer != null && mListSkinMeshRenderer.Count > 0)
                {
                    for (int i = mListSkinMeshRenderer.Count - 1; i >= 0; --i)
                    {
                        SkinnedMeshRenderer meshRenderer =mListSkinMeshRenderer[i];
                        if (meshRenderer != null && meshRenderer.material != null)
                        {
                            meshRenderer.material.renderQueue = renderQueue;
                        }
                        else
                        {
                            mListSkinMeshRenderer.RemoveAt(i);
                        }
                    }
                }
            }
        }
    }

    public void ResetRenderQueue()
    {
        FixRenderQueue(true);
    }

    /// <summary>
    /// The panel argument is ignored, and both overloads do a full pass.
    /// </summary>
    public void ResetRenderQueue(UIPanel p)
    {
        FixRenderQueue(true);
    }

    public void DelayUpdate(float time)
    {
        // MonoBehaviour.Invoke finds the method by name and calls it after time seconds.
        Invoke("ResetRenderQueue", time);
    }
  
    /// <summary>
    /// Filled by the full pass and reused by FixRenderQueue(false). This list holds the Renderer
    /// found on each ParticleSystem object.
    /// </summary>
    List<Renderer > mListParticleSystem = MemoryManage.Create<List<Renderer>>(new List<Renderer>());
    List<MeshRenderer> mListMeshRenderer = MemoryManage.Create<List<MeshRenderer>>(new List<MeshRenderer>());
    List<SkinnedMeshRenderer> mListSkinMeshRenderer = MemoryManage.Create<List<SkinnedMeshRenderer>>(new List<SkinnedMeshRenderer>());
}
