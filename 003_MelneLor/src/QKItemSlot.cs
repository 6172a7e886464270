/*
 * Stacks the child widgets of this widget just above it in draw depth and springs every child back
 * to its local origin.
 */
using UnityEngine;

[AddComponentMenu("BRASAREX/QKItemSlot")]
class QKItemSlot : UIWidgetContainer
{
    public float strength = 15.0f;

    void Start()
    {
        // A very large strength makes the children reach their places almost at once on first
        // layout, while Reposition uses the gentler public strength.
        _Reposition(9999999);
    }

    public void Reposition()
    {
        _Reposition(this.strength);
    }

    private void _Reposition(float sth)
    {
        UIWidget widget = this.gameObject.GetComponent<UIWidget>();
        if (widget == null)
        {
            Debug.LogError("UIItemSlot 组件必须绑定在UIWidget 或 UIWidget的子类 上");
            return;
        }
        int depth = widget.depth + 1;
        int count = this.gameObject.transform.childCount;
        for (int i = 0; i < count; ++i)
        {
            GameObject goChild = this.gameObject.transform.GetChild(i).gameObject;
            UIWidget childWidget = goChild.GetComponent<UIWidget>();
            if (childWidget != null)
            {
                // Only children with a widget take a depth, so with a parent at depth 5 and widget
                // children at indices 0 and 2, those children get 6 and 7.
                childWidget.depth = depth++;
            }
            SpringPosition sp = SpringPosition.Begin(goChild, Vector3.zero, sth);
            sp.worldSpace = false;
        }
    }
}
