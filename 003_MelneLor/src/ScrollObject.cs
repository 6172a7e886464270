using UnityEngine;

/// <summary>
/// An object scrolled by dragging (a map or a camera) inside a ScrollAreaLimiter: MoveTo follows a
/// drag, MoveEnd lets it go, JumpTo places it.
/// </summary>
public abstract class ScrollObject : MonoBehaviour
{
    public ScrollAreaLimiter Limiter;

    public abstract Vector3 ScrollLogicPosition { get; }

    public abstract void MoveTo(Vector3 pos);

    public abstract void MoveEnd();

    public abstract void JumpTo(Vector3 pos);
}
