/*
 * Forwards Unity's mouse and physics messages for its GameObject to the ColliderTrigger singleton,
 * passing that GameObject as the subject. Trigger stay feeds Add, and both trigger exit and
 * collision exit feed Exit.
 */
using UnityEngine;

public class ColliderManager : MonoBehaviour
{
    void LateUpdate()
    {
        // Stored at the end of every frame, so the subtraction in ColliderTrigger.OnDrag gives
        // mouse movement since the previous frame. Every instance writes the same shared value.
        ColliderTrigger.Single.MousePosition = Input.mousePosition;
    }
    #region 委托和事件
    void OnMouseUpAsButton()
    {
        ColliderTrigger.Single.OnMouseUpAsButton(this.gameObject);
    }
    void OnTriggerExit(Collider other)
    {
        ColliderTrigger.Single.Exit(this.gameObject);
    }
    void OnTriggerEnter(Collider _Enter)
    {
        ColliderTrigger.Single.OnTriggerEnter(this.gameObject);
    }
    void OnMouseDrag()
    {
       ColliderTrigger.Single.OnDrag(this.gameObject);
    }
    void OnMouseDown()
    {
        ColliderTrigger.Single.MousePosition = Vector3.zero;
    }
    void OnMouseUp()
    {
        ColliderTrigger.Single.MousePosition = Vector3.zero;
    }
    void OnCollisionExit(Collision _Enter)
    {
       ColliderTrigger.Single.Exit(this.gameObject);
    }
    void OnTriggerStay(Collider _Enter)
    {
       ColliderTrigger.Single.Add(this.gameObject);
    }
    #endregion
}
