/*
 * Makes an NGUI drag-and-drop item report each phase of a drag to the QKDragDropSurface on its
 * owner surface: start, move, end, cancelling, cancel, leave and join. StartDragging begins a
 * drag, on the item itself or on a clone, and OnDragDropStart sets up the move. OnDragDropMove
 * keeps the item under the pointer. OnDragDropRelease finds the surface under the mouse and either
 * docks the item there or sends it down the lost-surface path, which flies it back or destroys it.
 * A static IsDraging flag, set when a drag starts and cleared only by the end or cancel
 * notification, allows one drag at a time across all items. A "Baffle" child of UIDragDropRoot is
 * shown for the length of the drag.
 */
using UnityEngine;
using System;

[AddComponentMenu("QK/QKDragDropItem")]
public class QKDragDropItem : UIDragDropItem
{
    public string[] tags;
    /// <summary>
    /// Surface GameObject the item currently belongs to; it is replaced by the target surface after
    /// a successful Dock, and every notification looks up its QKDragDropSurface.
    /// </summary>
    public GameObject OwnerSurface = null;
    public bool EnableDragDropOffset = false;
    /// <summary>
    /// Pointer hit point minus item position at drag start, so the item keeps its grip point
    /// instead of snapping its pivot to the pointer.
    /// </summary>
    private Vector3 m_DragDropOffset;
    public string UserData;
    [NonSerialized]
    private Vector3 m_StartPos = new Vector3();
    [NonSerialized]
    private bool m_bkCloneOnDrag;
    [NonSerialized]
    private QKDragDropSurface m_bkDropSurface;
    /// <summary>
    /// Plane with its normal along Z, built from the item's world z at drag start; pointer rays are
    /// cast onto it to get drag positions.
    /// </summary>
    private Plane m_DragDropItemPlane;
    /// <summary>
    /// Shared by all instances, so a second StartDragging is ignored until NotifyDragDropEnd or
    /// NotifyDragDropCancel resets it.
    /// </summary>
    static bool IsDraging = false;
    protected override void OnDragDropStart()
    {
        // The start position is kept only when a fly root exists, which is the same condition that
        // allows the fly-back in DragDropReleaseLostSurface.
        if (UIFlyRoot.Single != null)
        {
            m_StartPos = this.gameObject.transform.position;
        }
        NotifyDragDropStart(OwnerSurface, this);
        base.OnDragDropStart();
        // Raises the item's depth by 50 so it draws above other widgets while dragged;
        // OnDragDropRelease lowers it by 50 again.
        NGuiHelper.DepthUpward(this.gameObject, 50);
        m_DragDropItemPlane = new Plane(new Vector3(0, 0, 1), mTrans.position.z);
        // Example: if the ray hits the plane at (5,3) and the item sits at (4,2), the offset is
        // (1,1), and a later hit at (7,3) places the item at (6,2).
        if (EnableDragDropOffset)
        {
            Ray ray = UICamera.currentRay;
            float enter;
            if (m_DragDropItemPlane.Raycast(ray, out enter))
                m_DragDropOffset = ray.GetPoint(enter) - mTrans.position;
        }
        else
            m_DragDropOffset = Vector3.zero;
        // The steps below turn off the item's own input and scrolling and move it under the drag
        // root with local z set to 0. Any parent grid or table is then asked to lay itself out
        // again without the item.
        if (!draggedItems.Contains(this))
            draggedItems.Add(this);
        if (mDragScrollView != null) mDragScrollView.enabled = false;
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        else if (mCollider2D != null) mCollider2D.enabled = false;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(mParent);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        if (UIDragDropRoot.root != null) mTrans.parent = UIDragDropRoot.root;
        Vector3 pos = mTrans.localPosition;
        pos.z = 0f;
        mTrans.localPosition = pos;
        TweenPosition tp = GetComponent<TweenPosition>();
        if (tp != null) tp.enabled = false;
        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;
        var widget = gameObject.GetComponent<UIWidget>();
        if (widget != null && widget.panel != null)
            NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }
    /// <summary>
    /// If the pointer ray misses the plane, the item stays where it is for this frame, but the
    /// owner surface is still notified of the move.
    /// </summary>
    protected override void OnDragDropMove(Vector2 delta)
    {
        Ray ray = UICamera.currentRay;
        float enter;
        if (m_DragDropItemPlane.Raycast(ray, out enter))
            mTrans.position = ray.GetPoint(enter) - m_DragDropOffset;
        NotifyDragDropMoveing(OwnerSurface, this);
    }

    public override void StartDragging()
    {
        // Returns at once if the item is not interactable, if any item is already dragging, or if
        // this item is already dragging.
        if (!interactable || IsDraging) return;

        if (!mDragging)
        {
            IsDraging = true;
            if (cloneOnDrag)
            {
                mPressed = false;

                // The clone is a sibling copied from this object with the same local transform.
                // The clone is the one that gets dragged, while the original stays in place.
                GameObject clone = NGUITools.AddChild(base.transform.parent.gameObject, base.gameObject);
                clone.transform.localPosition = base.transform.localPosition;
                clone.transform.localRotation = base.transform.localRotation;
                clone.transform.localScale = base.transform.localScale;

                UIButtonColor bc = clone.GetComponent<UIButtonColor>();

                if (bc != null)
                {
                    bc.defaultColor = base.GetComponent<UIButtonColor>().defaultColor;
                }

                // Hands the active touch over to the clone so that further drag events go to the
                // clone, not to the original.
                if (mTouch != null && mTouch.pressed == gameObject)
                {
                    mTouch.current = clone;
                    mTouch.pressed = clone;
                    mTouch.dragged = clone;
                    mTouch.last = clone;
                }
                QKDragDropItem current = clone.GetComponent<QKDragDropItem>();
                current.mTouch = mTouch;
                current.mPressed = true;
                current.mDragging = true;
                current.UserData = this.UserData;
                current.m_bkCloneOnDrag = cloneOnDrag;
                // OwnerSurface must be set before dragging, because GetComponent is called on it
                // on both the clone and the non-clone path.
                current.m_bkDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
                current.Start();
                current.OnDragDropStart();
                // Transfer the pressed state from the original button to the clone
                if (UICamera.currentTouch == null)
                    UICamera.currentTouch = mTouch;
                // The original drops its touch and gets OnPress and OnHover false, so it leaves
                // its pressed and hovered look.
                mTouch = null;
                UICamera.Notify(gameObject, "OnPress", false);
                UICamera.Notify(gameObject, "OnHover", false);
            }
            else
            {
                // Without cloning, the item records the same snapshots on itself and starts the
                // drag directly.
                m_bkCloneOnDrag = cloneOnDrag;
                m_bkDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
                mDragging = true;
                OnDragDropStart();
            }
        }
    }

    // 当拖放表面失效时触发
    void DragDropReleaseLostSurface()
    {
        QKDragDropSurface dragDropSurface = null;

        if (OwnerSurface != null)
        {
            dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        }

        // The cancelling notice goes out before the choice between flying back and destroying, so
        // the surface hears about it in both cases.
        NotifyDragDropCancelling(OwnerSurface, this);

        // A fly-back needs the owner surface to ask for it and a fly root to exist; the item then
        // returns to m_StartPos and OnFlyEnd finishes the cancel.
        if (dragDropSurface != null && dragDropSurface.FlyOnCancel && UIFlyRoot.Single != null)
        {
            UIFly uiFly = UIFly.Go(gameObject, m_StartPos, dragDropSurface.FlyStrength);
            uiFly.StartFly(OnFlyEnd);
        }
        else
        {
            // 克隆对象脱手时销毁
            if (!m_bkCloneOnDrag)
            {
                NotifyDragDropLeaveItem(m_bkDropSurface, this);
            }
            NotifyDragDropCancel(OwnerSurface, this);
            NGUITools.Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Object under the mouse, found by a raycast with the baffle hidden so the raycast reaches the
    /// widgets beneath it.
    /// </summary>
    public static GameObject hoveredObject
    {
        get
        {
            // The baffle is turned back on afterwards only if it was visible before, so reading
            // this property leaves its state as it was.
            bool flag = IsBaffleVisible;
            if (flag)
            {
                ShowBaffle(false);
            }
            tmpTouch.pos = Input.mousePosition;
            tmpTouch.current = null;
            UICamera.Raycast(tmpTouch);
            if (flag)
            {
                ShowBaffle(true);
            }
            return tmpTouch.current;
        }
    }

    /// <summary>
    /// One shared touch record reused by every hoveredObject read.
    /// </summary>
    static UICamera.MouseOrTouch tmpTouch = new UICamera.MouseOrTouch();

    protected override void OnDragDropRelease(GameObject surface)
    {
        // The surface passed in by the base class is replaced with a fresh raycast at the mouse
        // position.
        surface = hoveredObject;
        NGuiHelper.DepthUpward(this.gameObject, -50);

        if (surface == null)
        {
            DragDropReleaseLostSurface();
            return;
        }
        QKDragDropSurface dragDropSurface = NGUITools.FindInParents<QKDragDropSurface>(surface);

        // Dropping onto no surface, or dropping a clone back onto the surface it came from, is
        // treated as a lost drop.
        if (dragDropSurface == null || (dragDropSurface == m_bkDropSurface && m_bkCloneOnDrag))
        {
            DragDropReleaseLostSurface();
            return;
        }

        // Dock decides whether the target accepts the item. On success the end notice goes to the
        // old owner before OwnerSurface is switched to the target.
        if (dragDropSurface.Dock(this.gameObject))
        {
            NotifyDragDropEnd(OwnerSurface, this);
            OwnerSurface = dragDropSurface.gameObject;
            UIDragScrollView dsView = this.gameObject.GetComponent<UIDragScrollView>();
            if (dsView != null)
            {
                dsView.scrollView = NGUITools.FindInParents<UIScrollView>(this.gameObject.transform.parent);
            }

            // If the new parent sits under a UIGrid, leave and join are both sent even when the
            // item returned to its own surface.
            var bLeave = NGUITools.FindInParents<UIGrid>(this.gameObject.transform.parent) != null;
            // 目标道具非克隆对象 且 目标容器与原容器不相同时， 
            if (bLeave || (m_bkCloneOnDrag == false && dragDropSurface != m_bkDropSurface))
            {
                NotifyDragDropLeaveItem(m_bkDropSurface, this);
            }

            // Join goes to the new owner whenever the surface changed, for clones too, but leave
            // only goes to the origin for non-clones.
            if (bLeave || dragDropSurface != m_bkDropSurface)
            {
                NotifyDragDropJoinItem(OwnerSurface, this);
            }
        }
        else
        {
            DragDropReleaseLostSurface();
        }
    }

    /// <summary>
    /// Runs when the fly-back ends. A non-clone is docked again on its owner, the cancel notice
    /// follows, and a clone is then destroyed.
    /// </summary>
    private void OnFlyEnd()
    {
        // 非克隆对象句柄表面 且 非容器中的元素
        QKDragDropItem curDragDropItem = this;

        if (!m_bkCloneOnDrag)
        {
            QKDragDropSurface dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
            if (dragDropSurface != null)
            {
                dragDropSurface.Dock(this.gameObject);
            }
        }
        NotifyDragDropCancel(curDragDropItem.OwnerSurface, curDragDropItem);

        if (m_bkCloneOnDrag)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    #region ===遮罩== 

    // 取消拖放
    static void NotifyDragDropCancelling(GameObject OwnerSurface, QKDragDropItem dragDropItem)
    {
        var dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        if (dragDropSurface == null)
            return;
        dragDropSurface.OnDragDropCancelling((QKDragDropItem)dragDropItem);
    }

    // 取消拖放
    static void NotifyDragDropCancel(GameObject OwnerSurface, QKDragDropItem dragDropItem)
    {
        // Cancel, like End, clears the global drag flag and hides the baffle; Cancelling does
        // neither.
        IsDraging = false;
        ShowBaffle(false);
        var dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        if (dragDropSurface == null)
            return;
        dragDropSurface.OnDragDropCancel((QKDragDropItem)dragDropItem);
    }

    // 开始拖动时触发
    static void NotifyDragDropStart(GameObject OwnerSurface, QKDragDropItem dragDropItem)
    {
        // The baffle is shown even if the owner has no QKDragDropSurface.
        ShowBaffle(true);
        var dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        if (dragDropSurface == null)
            return;
        dragDropSurface.OnDragDropStart(dragDropItem);
    }

    // 结束拖动
    static void NotifyDragDropEnd(GameObject OwnerSurface, QKDragDropItem dragDropItem)
    {
        IsDraging = false;
        ShowBaffle(false);
        var dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        if (dragDropSurface == null)
            return;
        dragDropSurface.OnDragDropEnd(dragDropItem);
    }

    /// <summary>
    /// 拖放中
    /// </summary>
    /// <param name="OwnerSurface"></param>
    /// <param name="dragDropItem"></param>
    static void NotifyDragDropMoveing(GameObject OwnerSurface, QKDragDropItem dragDropItem)
    {
        var dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        if (dragDropSurface == null)
            return;
        dragDropSurface.OnDragDropMoveing((QKDragDropItem)dragDropItem);
    }

    // 加入拖放
    static void NotifyDragDropJoinItem(GameObject OwnerSurface, QKDragDropItem dragDropItem)
    {
        var dragDropSurface = OwnerSurface.GetComponent<QKDragDropSurface>();
        if (dragDropSurface == null)
            return;
        dragDropSurface.OnDragDropJoinItem((QKDragDropItem)dragDropItem);
    }

    /// <summary>
    /// 离开拖放
    /// </summary>
    /// <param name="dropSurface"></param>
    /// <param name="dragDropItem"></param>
    static void NotifyDragDropLeaveItem(QKDragDropSurface dropSurface, QKDragDropItem dragDropItem)
    {
        // Takes the surface component directly, unlike the other notifiers, so a null origin
        // surface is skipped.
        if (dropSurface == null)
            return;
        dropSurface.OnDragDropLeaveItem(dragDropItem);
    }

    /// <summary>
    /// Does nothing if there is no drag root or no child named "Baffle" under it.
    /// </summary>
    static void ShowBaffle(bool isShow)
    {
        if (UIDragDropRoot.root == null)
            return;
        var currentBaffle = UIDragDropRoot.root.Find("Baffle");
        if (currentBaffle == null)
            return;
        currentBaffle.gameObject.SetActive(isShow);
    }
    static bool IsBaffleVisible
    {
        get
        {
            if (UIDragDropRoot.root == null)
                return false;
            var currentBaffle = UIDragDropRoot.root.Find("Baffle");
            if (currentBaffle == null)
                return false;
            return currentBaffle.gameObject.activeInHierarchy;
        }
    }

    #endregion


    #region === 克隆对象 userData ===

    private delegate object CloneUserDataDelegate(object userdata);

    #endregion

    #region ===haha lua===
    /// <summary>
    /// Replaces the whole tags array with one holding only the given tag; earlier tags are dropped.
    /// </summary>
    public void AddTags(string tag)
    {
        string[] temtag = { tag };
        tags = temtag;
    }
    #endregion
}
