// Stand-in for NGUI's UIRect: the base of widgets and panels, with the anchors (SetAnchor, UpdateAnchors) and the
// Awake/OnEnable/Start/Update steps that call OnInit, OnStart and OnUpdate on the engine stand-in's frame loop.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

    /// One side of the rectangle tied to a target: the side sits `absolute` units from the target's matching side.
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(Transform target, float relative, int absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = absolute;
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    protected bool mStarted;

    public abstract float alpha { get; set; }

    public Transform cachedTransform { get { return transform; } }

    public bool isAnchored { get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; } }

    /// Ties every side to the object's rectangle with no offset, or clears the anchors when go is null.
    public void SetAnchor(GameObject go)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, 0);
        rightAnchor.Set(t, 1f, 0);
        bottomAnchor.Set(t, 0f, 0);
        topAnchor.Set(t, 1f, 0);
        UpdateAnchors();
    }

    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        Transform t = go != null ? go.transform : null;
        leftAnchor.Set(t, 0f, left);
        bottomAnchor.Set(t, 0f, bottom);
        rightAnchor.Set(t, 1f, right);
        topAnchor.Set(t, 1f, top);
        UpdateAnchors();
    }

    public void UpdateAnchors()
    {
        if (isAnchored) OnAnchor();
    }

    /// Moves the rectangle's sides to their anchors; a widget overrides it.
    protected virtual void OnAnchor() { }

    /// Called when the object moved to another parent; a widget looks up its panel again.
    public virtual void ParentHasChanged() { }

    protected virtual void Awake() { }

    protected virtual void OnEnable()
    {
        if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors();
        if (mStarted) OnInit();
    }

    protected virtual void OnDisable() { }

    protected virtual void Start()
    {
        mStarted = true;
        OnInit();
        OnStart();
        if (updateAnchors != AnchorUpdate.OnUpdate) UpdateAnchors();
    }

    protected virtual void Update()
    {
        if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors();
        OnUpdate();
    }

    protected virtual void OnInit() { }
    protected virtual void OnStart() { }
    protected virtual void OnUpdate() { }
}
