using UnityEngine;

/// <summary>
/// A surface that QKDragDropItems are dragged from and dropped on. Dock takes a dropped item in as a
/// child; the item reports each step of its drag to the surface it belongs to. FlyOnCancel makes a
/// cancelled item fly back (with FlyStrength) instead of being destroyed.
/// </summary>
public class QKDragDropSurface : MonoBehaviour
{
    public bool FlyOnCancel = false;
    public float FlyStrength = 1f;

    public virtual bool Dock(GameObject item)
    {
        item.transform.parent = transform;
        return true;
    }

    public virtual void OnDragDropStart(QKDragDropItem item) { }
    public virtual void OnDragDropMoveing(QKDragDropItem item) { }
    public virtual void OnDragDropEnd(QKDragDropItem item) { }
    public virtual void OnDragDropCancelling(QKDragDropItem item) { }
    public virtual void OnDragDropCancel(QKDragDropItem item) { }
    public virtual void OnDragDropJoinItem(QKDragDropItem item) { }
    public virtual void OnDragDropLeaveItem(QKDragDropItem item) { }
}
