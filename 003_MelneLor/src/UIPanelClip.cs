/*
 * Gathers the renderers under every GameObject in Particles and feeds their materials the owning
 * UIPanel's clip rectangle, so particle effects are cut off at the panel edge without a frame.
 * UpdateClip is the single path: it rebuilds the material array from Particles on every call,
 * measures the panel corners through the UI camera in viewport space, and writes the size plus a
 * centre-and-sharpness vector into three shader properties. Start caches the property ids and
 * subscribes to onClipMove. The other triggers are OnEnable, a change of the panel's lossyScale
 * seen in Update, application focus changes and the public UpdateInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
/// <summary>
/// 无框裁剪
/// 设计初衷用于huehue界面 无框裁剪ListView内的粒子特效
/// </summary>
[ExecuteInEditMode]
public class UIPanelClip : MonoBehaviour {
    /// <summary>
    /// Start overwrites any assigned value with the panel found from this transform.
    /// </summary>
    public UIPanel m_panel;
    /// <summary>
    /// Kept parallel to the gathered renderers, in the order of Particles and then of each
    /// hierarchy.
    /// </summary>
    Material[] m_materials;
    Camera uiCamera;
    /// <summary>
    /// Ids of the three shader properties. They are cached once in Start and reused by every
    /// SetFloat/SetVector call.
    /// </summary>
    int m_panelSizeXProperty;
    int m_panelSizeYProperty;
    int m_panelCenterAndSharpnessProperty;
    public bool isUpdate = false;
    /// <summary>
    /// 需要裁剪显示的
    /// </summary>
    public List<GameObject> Particles = MemoryManage.Create<List<GameObject>>(new List<GameObject>());
    Vector4 m_oldPanelCenterAndSharpness;
    /// <summary>
    /// Starts at one, so the first Update that sees a different world scale pushes the clip values
    /// again.
    /// </summary>
    Vector3 m_oldPanelScale = Vector3.one;
    float m_oldW;
    float m_oldH;
    UIRoot m_uiroot;
    void Start() {
        m_panel = UIPanel.Find(transform);

        //获取子物体的材质球
        
        List<Renderer> children = MemoryManage.Create<List<Renderer>>(new List<Renderer>());

        for (int i = 0; i < Particles.Count; i++)
        {
            // This overload includes the particle object itself and skips inactive children.
            Renderer[] childrenT = Particles[i].GetComponentsInChildren<Renderer>();
            children.AddRange(childrenT);
        }

        m_materials = MemoryManage.Create<Material[]>(new Material[children.Count]);

        if (children != null)
        {
            // In the editor the shared material assets are written directly. In play mode
            // Renderer.material gives each renderer its own instance, so the shader swap and clip
            // values stay off the shared assets.
            if (Application.isPlaying == false)
            {
                for (int i = 0; i < children.Count; ++i)
                    m_materials[i] = children[i].sharedMaterial;
            }
            else
            {
                for (int i = 0; i < children.Count; ++i)
                {
                    m_materials[i] = children[i].material;
                    m_materials[i].shader = Shader.Find("PanelClip/Particles");
                }
                    
            }
        }

        m_panelSizeXProperty = Shader.PropertyToID("_PanelSizeX");
        m_panelSizeYProperty = Shader.PropertyToID("_PanelSizeY");
        m_panelCenterAndSharpnessProperty = Shader.PropertyToID("_PanelCenterAndSharpness");

        if (m_panel)
        {
            UpdateClip(m_panel);
            // Moving the clip area of a scrolling panel fires this, so the values follow the
            // scroll. OnDestroy removes an equal delegate.
            m_panel.onClipMove += new UIPanel.OnClippingMoved(UpdateClip);
        }
    }
	void Update () {
		// A change of world scale moves the viewport corners without any clip-move event.
		if(m_panel != null && m_oldPanelScale != m_panel.transform.lossyScale)
		{
            m_oldPanelScale = m_panel.transform.lossyScale;
            UpdateClip(m_panel);
        }		
	}
    void OnEnable()
    {
        UpdateClip(m_panel);
    }
    void UpdateMaterials()
    {
        if (m_panel == null)
        {
            m_panel = UIPanel.Find(transform);
        }

        //获取子物体的材质球

        List<Renderer> children = MemoryManage.Create<List<Renderer>>(new List<Renderer>());

        for (int i = 0; i < Particles.Count; i++)
        {
            Renderer[] childrenT = Particles[i].GetComponentsInChildren<Renderer>();
            children.AddRange(childrenT);
        }

        // The array is reused when the renderer count is unchanged and reallocated otherwise.
        if (m_materials == null || m_materials.Length != children.Count)
        {
            m_materials = MemoryManage.Create<Material[]>(new Material[children.Count]);
        }
        
        if (children != null)
        {
            if (Application.isPlaying == false)
            {
                for (int i = 0; i < children.Count; ++i)
                    m_materials[i] = children[i].sharedMaterial;
            }
            else
            {
                for (int i = 0; i < children.Count; ++i)
                {
                    m_materials[i] = children[i].material;
                    m_materials[i].shader = Shader.Find("PanelClip/Particles");
                }

            }
        }
    }
    void UpdateClip(UIPanel panel)
    {
        UpdateMaterials();

        // Panels without clipping leave the material values untouched.
        if (panel && panel.hasClipping)
        {
            //软边 
            var soft = panel.clipSoftness;
            //计算锐度
            Vector2 sharpness = MemoryManage.Create<Vector2>(new Vector2(1000.0f, 1000.0f));
            // Sharpness is the clip size over the softness. For example, a width of 400 and a
            // softness of 20 give 20, and a softness of 0 keeps 1000, which gives an almost hard
            // edge.
            if (soft.x > 0.0f) sharpness.x = panel.baseClipRegion.z / soft.x;
            if (soft.y > 0.0f) sharpness.y = panel.baseClipRegion.w / soft.y;
            Vector4 panelCenterAndSharpness;
            // The root and camera are found by name once and cached. If either is missing, the
            // method returns early, and the next call tries again.
            if (m_uiroot == null)
            {
                GameObject m_UIRootObj = GameObject.Find("UIRoot");
                m_uiroot = m_UIRootObj == null ? null : m_UIRootObj.GetComponent<UIRoot>();
            }
            if (uiCamera == null && m_uiroot != null)
            {
                Transform uiTR = m_uiroot.transform.Find("Camera_UI");
                uiCamera = uiTR == null ? null : uiTR.GetComponent<Camera>();
            }
            if (uiCamera == null)
                return;
            // In NGUI, worldCorners[0] is bottom-left and worldCorners[2] is top-right.
            Vector3[] WC = m_panel.worldCorners;
            Vector3 LB = uiCamera.WorldToViewportPoint(WC[0]);
            Vector3 RT = uiCamera.WorldToViewportPoint(WC[2]);
            // For example, LB (0.2, 0.1) and RT (0.6, 0.5) give a centre of (0.4, 0.3) and a size
            // of 0.4 by 0.4 in viewport units.
            Vector3 Center = Vector3.Lerp(LB, RT, 0.5f);
            panelCenterAndSharpness.x = Center.x;
            panelCenterAndSharpness.y = Center.y;
            panelCenterAndSharpness.z = sharpness.x;
            panelCenterAndSharpness.w = sharpness.y;
            // Every gathered material receives the same values.
            for (int i = 0; i < m_materials.Length; ++i)
            {
                m_materials[i].SetFloat(m_panelSizeXProperty, RT.x - LB.x);
                m_materials[i].SetFloat(m_panelSizeYProperty, RT.y - LB.y);
                m_materials[i].SetVector(m_panelCenterAndSharpnessProperty, panelCenterAndSharpness);
            }
        }
    }
    /// <summary>
    /// Public refresh, also exposed to Lua.
    /// </summary>
    public void UpdateInfo()
    {
        UpdateClip(m_panel);
    }
    private void OnDestroy()
    {
        if (m_panel != null)
            m_panel.onClipMove -= new UIPanel.OnClippingMoved(UpdateClip);
        m_materials = null;
    }

    /// <summary>
    /// Runs on both gaining and losing focus.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        UpdateInfo();
    }
}
