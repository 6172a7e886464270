// Stand-in for NGUI's UIDragDropItem: an item that a press and drag lift out of its container. The events from
// UICamera.Notify drive it: OnPress records the touch, OnDragStart starts dragging, OnDrag moves the item and
// OnDragEnd drops it on the object under the pointer. The game's QKDragDropItem overrides the steps.
using System.Collections.Generic;
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public static readonly List<UIDragDropItem> draggedItems = new List<UIDragDropItem>();

    public bool cloneOnDrag;
    public bool interactable = true;

    [System.NonSerialized] protected Transform mTrans;
    [System.NonSerialized] protected Transform mParent;
    [System.NonSerialized] protected Collider mCollider;
    [System.NonSerialized] protected Collider2D mCollider2D;
    [System.NonSerialized] protected UIButton mButton;
    [System.NonSerialized] protected UIRoot mRoot;
    [System.NonSerialized] protected UIGrid mGrid;
    [System.NonSerialized] protected UITable mTable;
    [System.NonSerialized] protected UIDragScrollView mDragScrollView;
    [System.NonSerialized] protected UICamera.MouseOrTouch mTouch;
    [System.NonSerialized] protected bool mPressed;
    [System.NonSerialized] protected bool mDragging;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = GetComponent<Collider>();
        mCollider2D = GetComponent<Collider2D>();
        mButton = GetComponent<UIButton>();
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!interactable) return;
        if (isPressed)
        {
            if (!mPressed) { mTouch = UICamera.currentTouch; mPressed = true; }
        }
        else if (mPressed && !mDragging)
        {
            mPressed = false;
            mTouch = null;
        }
    }

    protected virtual void OnDragStart()
    {
        // cloneOnDrag is ignored in this stub, so the item itself is always dragged. NGUI drags an
        // instantiated copy instead when the flag is set.
        if (!interactable || !enabled || !mPressed) return;
        StartDragging();
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!interactable || !mDragging || !enabled) return;
        OnDragDropMove(delta);
    }

    protected virtual void OnDragEnd()
    {
        if (!interactable || !enabled || !mDragging) return;
        StopDragging(UICamera.hoveredObject);
    }

    public virtual void StartDragging()
    {
        if (!interactable || mDragging) return;
        mDragging = true;
        OnDragDropStart();
    }

    public void StopDragging(GameObject go)
    {
        if (!mDragging) return;
        mDragging = false;
        mPressed = false;
        OnDragDropRelease(go);
    }

    /// <summary>
    /// This stub only records the item as dragged. NGUI also disables its button or collider,
    /// remembers its parent and moves it under the drag-drop root.
    /// </summary>
    protected virtual void OnDragDropStart()
    {
        if (!draggedItems.Contains(this)) draggedItems.Add(this);
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        mTrans.localPosition += (Vector3)delta;
    }

    /// Puts the item back into its old parent and enables it again.
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        draggedItems.Remove(this);
        if (mParent != null) mTrans.parent = mParent;
        if (mDragScrollView != null) mDragScrollView.enabled = true;
        if (mButton != null) mButton.isEnabled = true;
        else if (mCollider != null) mCollider.enabled = true;
        else if (mCollider2D != null) mCollider2D.enabled = true;
        if (mGrid != null) mGrid.repositionNow = true;
        if (mTable != null) mTable.repositionNow = true;
    }
}
