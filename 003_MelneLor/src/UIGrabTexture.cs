/*
 * Captures the screen into a RenderTexture, using the first camera whose culling mask includes
 * RenderLayer, and shows it on this widget and on OutTextures. OnStart picks the camera, creates
 * the texture and hooks the widget's onRender, so each draw of this widget first renders that
 * camera into the texture. OnUpdate rebuilds the texture when the screen size changes. Reposition
 * moves panels below this widget's panel into RenderLayer so only the capture camera draws them,
 * and OnDisable moves them back to this object's layer.
 */
using UnityEngine;
/// <summary>
/// 屏幕截图，取屏幕中首个渲染 RenderLayer 的摄像机组件
/// </summary>
[AddComponentMenu("QK/UI/UIGrabTexture")]
public class UIGrabTexture : UITexture
{
    /// <summary>
    /// Each entry gets the new texture as mainTexture every time the texture is rebuilt.
    /// </summary>
    public UITexture[] OutTextures;
    public FilterMode _FilterMode = FilterMode.Bilinear;
    /// <summary>
    /// A negative value makes OnRenderCallback skip capturing, and Reposition moves lower panels
    /// into this layer.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    public int RenderLayer = -1;
    private int m_ScreenWidth;
    private int m_ScreenHeight;
    private RenderTexture targetTexture;

    public RenderTexture TargetTexture { get { return targetTexture; } }

    private Camera m_Camera;
    private UIPanel[] lastPanels;
    protected override void OnStart()
    {
        base.OnStart();
        // The first camera returned that shares a culling-mask bit with this layer is used, and
        // later matches are ignored.
        int layerSet = (1 << RenderLayer);
        foreach (var camera in FindObjectsOfType<Camera>())
        {
            if ((camera.cullingMask & layerSet) > 0)
            {
                m_Camera = camera;
                break;
            }
        }
	    // The texture is created before the callback is bound, so the first render already has a
	    // target.
	    CreateRenderTexture();
        BindRenderCallback();
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        BindRenderCallback();
    }
    private void BindRenderCallback()
    {
        var widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            // Removing before adding keeps a single subscription, since both OnStart and OnEnable
            // call this.
            widget.onRender -= this.OnRenderCallback;
            widget.onRender += this.OnRenderCallback;
        }
    }
    protected override void OnDisable()
    {
        // 取消绑定事件
        var widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.onRender -= this.OnRenderCallback;
        }

        // 恢复其他面板的 Layer
        if (lastPanels != null)
        {
            int uiGrabTextureLayer = gameObject.layer;
            for (int i = 0; i < lastPanels.Length; i++)
            {
                var panel = lastPanels[i];
                // Panels already in this object's layer or inactive are left unchanged.
                if (panel.gameObject.layer == uiGrabTextureLayer || !panel.isActiveAndEnabled)
                    continue;
                SetLayer(panel.transform, uiGrabTextureLayer);
            }
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // For example, going from 1280x720 to 1920x1080 builds a new 1920x1080 texture and rebinds
        // OutTextures.
        if (m_ScreenWidth != Screen.width || m_ScreenHeight != Screen.height)
        {
            CreateRenderTexture();
        }
    }

    private void CreateRenderTexture()
    {
        m_ScreenWidth = Screen.width;
        m_ScreenHeight = Screen.height;

        targetTexture = MemoryManage.Create<RenderTexture>(new RenderTexture(Screen.width, Screen.height, 24));
        targetTexture.filterMode = _FilterMode;
        if (OutTextures == null) return;
        for (int i = 0; i < OutTextures.Length; i++)
        {
            OutTextures[i].mainTexture = targetTexture;
        }
    }

    /// <summary>
    /// This static flag is shared by all instances, so a render raised during another capture
    /// returns at once instead of nesting.
    /// </summary>
    static bool g_IsRendering = false;
    private void OnRenderCallback(Material mat)
    {
        if (g_IsRendering) return;
        if (RenderLayer < 0) return;
        if (m_Camera == null) return;
        m_Camera.targetTexture = targetTexture;
        g_IsRendering = true;
        // The camera is enabled only for this manual Render, so it does not draw on its own every
        // frame.
        m_Camera.enabled = true;
        m_Camera.Render();
        m_Camera.enabled = false;
        g_IsRendering = false;
    }

    /// <summary>
    /// 定位面板：使 Render 显示者的下面的面板可以被渲染，但变成了不可交互的。
    /// </summary>
    public void Reposition()
    {
        int parentDepth = panel.depth;
        int uiGrabTextureLayer = gameObject.layer;
        // 恢复原来不应该遮挡的面板
        if (lastPanels != null)
        {
            // Panels from the previous call at or above the current parent depth go back to this
            // object's layer.
            for (int i = 0; i < lastPanels.Length; i++)
            {
                var panel = lastPanels[i];
                if (panel.transform.parent == null ||
                    panel.depth < parentDepth ||
                    !panel.isActiveAndEnabled)
                    continue;
                SetLayer(panel.transform, uiGrabTextureLayer);
            }
        }

        lastPanels = FindObjectsOfType<UIPanel>();
        // With a parent depth of 5, an active child panel at depth 3 moves to RenderLayer, while
        // one at depth 5 stays.
        for (int i = 0; i < lastPanels.Length; i++)
        {
            var panel = lastPanels[i];
            // 跳过UIGrabTexture的父级面板以及更上层面板
            if (panel.transform.parent == null || 
                panel.depth >= parentDepth ||
                !panel.isActiveAndEnabled)
                continue;
            SetLayer(panel.transform, RenderLayer);
        }
    }

    /// <summary>
    /// Sets the layer recursively on the whole subtree, so child widgets follow their panel.
    /// </summary>
    void SetLayer(Transform transform,int layer)
    {
        transform.gameObject.layer = layer;
        int iChildCount = transform.childCount;
        for (int i = 0; i < iChildCount; i++)
        {
            SetLayer(transform.GetChild(i), layer);
        }
    }
}
