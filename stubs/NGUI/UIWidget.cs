// Stand-in for NGUI's UIWidget: a rectangle with colour, alpha, depth, size and pivot, placed under a UIPanel.
// Nothing is drawn: the panel asks each changed widget for its geometry (OnFill) on its frame step and hands the
// widget a draw call; onPostFill, onChange and onRender fire from there.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public delegate void OnDimensionsChanged();
    public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols);
    public delegate bool HitCheck(Vector3 worldPos);

    /// Every enabled widget, for the panels and for UICamera's hit test.
    public static readonly List<UIWidget> list = new List<UIWidget>();

    public Color color = Color.white;
    public OnDimensionsChanged onChange;
    public OnPostFillCallback onPostFill;
    public UIDrawCall.OnRenderCallback onRender;
    public UIDrawCall drawCall;

    protected Pivot mPivot = Pivot.Center;
    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth;
    protected UIPanel mPanel;
    protected Material mMat;
    internal bool mChanged = true;

    public override float alpha
    {
        get { return color.a; }
        set { if (color.a != value) { color.a = value; mChanged = true; } }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            // The corners stay where they are: the position moves with the pivot.
            Vector3 before = worldCorners[0];
            mPivot = value;
            mChanged = true;
            Vector3 after = worldCorners[0];
            transform.position += before - after;
        }
    }

    public int depth
    {
        get { return mDepth; }
        set { if (mDepth != value) { mDepth = value; mChanged = true; if (mPanel != null) mPanel.SortWidgets(); } }
    }

    public int width
    {
        get { return mWidth; }
        set { SetDimensions(value, mHeight); }
    }

    public int height
    {
        get { return mHeight; }
        set { SetDimensions(mWidth, value); }
    }

    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) CreatePanel();
            return mPanel;
        }
    }

    public virtual Material material { get { return mMat; } set { mMat = value; mChanged = true; } }
    public virtual Texture mainTexture { get { Material mat = material; return mat != null ? mat.mainTexture : null; } set { } }
    public virtual Shader shader { get { Material mat = material; return mat != null ? mat.shader : null; } set { } }

    /// Pivot as a fraction of the size: (0,0) is the bottom-left corner, (1,1) the top-right one.
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)mPivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    /// Bottom-left, top-left, top-right, bottom-right, in the widget's own space.
    public Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
            float x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    public Vector3 worldCenter
    {
        get
        {
            Vector3[] c = worldCorners;
            return Vector3.Lerp(c[0], c[2], 0.5f);
        }
    }

    public void SetDimensions(int w, int h)
    {
        if (w < 2) w = 2;
        if (h < 2) h = 2;
        if (mWidth == w && mHeight == h) return;
        mWidth = w;
        mHeight = h;
        mChanged = true;
        if (onChange != null) onChange();
    }

    /// Places the rectangle by its local edges, keeping the pivot: used by the anchors.
    public void SetRect(float x, float y, float w, float h)
    {
        Vector2 po = pivotOffset;
        Vector3 pos = transform.localPosition;
        pos.x = x + po.x * w;
        pos.y = y + po.y * h;
        transform.localPosition = pos;
        SetDimensions(Mathf.RoundToInt(w), Mathf.RoundToInt(h));
    }

    protected override void OnAnchor()
    {
        Transform parent = transform.parent;
        Vector3[] c = localCorners;
        Vector3 lp = transform.localPosition;
        float left = lp.x + c[0].x, bottom = lp.y + c[0].y, right = lp.x + c[2].x, top = lp.y + c[2].y;
        left = AnchorSide(leftAnchor, parent, true, left);
        right = AnchorSide(rightAnchor, parent, true, right);
        bottom = AnchorSide(bottomAnchor, parent, false, bottom);
        top = AnchorSide(topAnchor, parent, false, top);
        SetRect(left, bottom, right - left, top - bottom);
    }

    /// The side's place in the parent's space: the target's edge at `relative` plus `absolute`.
    static float AnchorSide(AnchorPoint ap, Transform parent, bool horizontal, float current)
    {
        if (ap.target == null) return current;
        UIWidget w = ap.target.GetComponent<UIWidget>();
        Vector3[] c = w != null ? w.worldCorners : new Vector3[] { ap.target.position, ap.target.position, ap.target.position, ap.target.position };
        Vector3 a = parent != null ? parent.InverseTransformPoint(c[0]) : c[0];
        Vector3 b = parent != null ? parent.InverseTransformPoint(c[2]) : c[2];
        float edge = horizontal ? Mathf.Lerp(a.x, b.x, ap.relative) : Mathf.Lerp(a.y, b.y, ap.relative);
        return edge + ap.absolute;
    }

    /// Marks the geometry as stale; the panel refills it on its next step.
    public virtual void MarkAsChanged() { mChanged = true; }

    public void Invalidate(bool includeChildren)
    {
        mChanged = true;
        if (!includeChildren) return;
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.mChanged = true;
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        transform.localPosition = pos;
    }

    /// Fills the widget's geometry; the widgets drawn from code override it.
    public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols) { }

    public override void ParentHasChanged()
    {
        UIPanel p = UIPanel.Find(transform);
        if (p == mPanel) return;
        RemoveFromPanel();
        CreatePanel();
    }

    internal void CreatePanel()
    {
        if (mPanel != null || !isActiveAndEnabled) return;
        mPanel = UIPanel.Find(transform);
        if (mPanel != null) mPanel.AddWidget(this);
    }

    internal void RemoveFromPanel()
    {
        if (mPanel != null) mPanel.RemoveWidget(this);
        mPanel = null;
        drawCall = null;
    }

    /// Called by the panel when it rebuilds: refills the geometry when it changed.
    internal void UpdateGeometry(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
    {
        int offset = verts.size;
        OnFill(verts, uvs, cols);
        if (onPostFill != null) onPostFill(this, offset, verts, uvs, cols);
        mChanged = false;
    }

    protected override void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
        mChanged = true;
        base.OnEnable();
        CreatePanel();
    }

    protected override void OnDisable()
    {
        list.Remove(this);
        RemoveFromPanel();
        base.OnDisable();
    }

    protected override void OnStart()
    {
        CreatePanel();
    }
}
