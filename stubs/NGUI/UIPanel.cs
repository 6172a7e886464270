// Stand-in for NGUI's UIPanel: collects the widgets below it, sorts them by depth, batches them into draw calls with
// render queues from startingRenderQueue, and keeps its clip region (baseClipRegion, clipOffset, clipSoftness).
// Geometry is rebuilt on LateUpdate of the engine stand-in's frame loop, where onGeometryUpdated and the draw calls'
// render callbacks fire; moving the clip region fires onClipMove.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public delegate void OnGeometryUpdated();
    public delegate void OnClippingMoved(UIPanel panel);

    public static readonly List<UIPanel> list = new List<UIPanel>();

    public OnGeometryUpdated onGeometryUpdated;
    public OnClippingMoved onClipMove;
    public int startingRenderQueue = 3000;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipSoftness = new Vector2(4f, 4f);

    public readonly List<UIWidget> widgets = new List<UIWidget>();
    public readonly List<UIDrawCall> drawCalls = new List<UIDrawCall>();

    float mAlpha = 1f;
    int mDepth;
    Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    Vector2 mClipOffset = Vector2.zero;
    bool mRebuild = true;

    public override float alpha
    {
        get { return mAlpha; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mAlpha == v) return;
            mAlpha = v;
            mRebuild = true;
        }
    }

    public int depth
    {
        get { return mDepth; }
        set { if (mDepth != value) { mDepth = value; mRebuild = true; } }
    }

    public bool hasClipping { get { return clipping == UIDrawCall.Clipping.SoftClip; } }

    /// x, y: centre; z, w: size, in the panel's space.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set
        {
            if (mClipRange == value) return;
            mClipRange = value;
            mRebuild = true;
            if (onClipMove != null) onClipMove(this);
        }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            if (mClipOffset == value) return;
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    /// The visible rectangle in world space (bottom-left, top-left, top-right, bottom-right): the clip region when
    /// clipping, otherwise the screen centred on the panel.
    public Vector3[] worldCorners
    {
        get
        {
            float cx, cy, w, h;
            if (hasClipping)
            {
                cx = mClipRange.x + mClipOffset.x;
                cy = mClipRange.y + mClipOffset.y;
                w = mClipRange.z;
                h = mClipRange.w;
            }
            else
            {
                cx = 0f;
                cy = 0f;
                w = Screen.width;
                h = Screen.height;
            }
            float x0 = cx - w * 0.5f, y0 = cy - h * 0.5f, x1 = cx + w * 0.5f, y1 = cy + h * 0.5f;
            return new Vector3[]
            {
                transform.TransformPoint(new Vector3(x0, y0, 0f)),
                transform.TransformPoint(new Vector3(x0, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y1, 0f)),
                transform.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    /// The nearest panel at or above t.
    public static UIPanel Find(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null && p.enabled) return p;
        }
        return null;
    }

    internal void AddWidget(UIWidget w)
    {
        if (widgets.Contains(w)) return;
        widgets.Add(w);
        SortWidgets();
    }

    internal void RemoveWidget(UIWidget w)
    {
        if (widgets.Remove(w)) mRebuild = true;
    }

    internal void SortWidgets()
    {
        widgets.Sort((a, b) => a.depth.CompareTo(b.depth));
        mRebuild = true;
    }

    public override void ParentHasChanged()
    {
        foreach (UIWidget w in widgets.ToArray()) w.ParentHasChanged();
    }

    protected override void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
        base.OnEnable();
        // Widgets that found no panel before now join this one.
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.ParentHasChanged();
    }

    protected override void OnDisable()
    {
        list.Remove(this);
        foreach (UIWidget w in widgets.ToArray()) w.RemoveFromPanel();
        widgets.Clear();
        drawCalls.Clear();
        base.OnDisable();
    }

    protected virtual void LateUpdate()
    {
        bool changed = mRebuild;
        foreach (UIWidget w in widgets)
            if (w.mChanged) { changed = true; break; }
        if (changed) Rebuild();
        foreach (UIDrawCall dc in drawCalls.ToArray())
            foreach (UIWidget w in dc.widgets.ToArray())
                if (w.onRender != null) w.onRender(dc.baseMaterial);
    }

    /// Batches neighbouring widgets (in depth order) that share a material; each batch takes the next render queue.
    void Rebuild()
    {
        mRebuild = false;
        drawCalls.Clear();
        UIDrawCall dc = null;
        foreach (UIWidget w in widgets)
        {
            Material mat = w.material;
            if (dc == null || dc.baseMaterial != mat)
            {
                dc = new UIDrawCall();
                dc.baseMaterial = mat;
                dc.panel = this;
                dc.renderQueue = startingRenderQueue + drawCalls.Count;
                drawCalls.Add(dc);
            }
            dc.widgets.Add(w);
            w.drawCall = dc;
            w.UpdateGeometry(dc.verts, dc.uvs, dc.cols);
        }
        if (onGeometryUpdated != null) onGeometryUpdated();
    }
}
