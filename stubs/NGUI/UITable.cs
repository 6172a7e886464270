// Stand-in for NGUI's UITable: stacks its active children downward, each as tall as its widget (plus padding).
// repositionNow asks for a new layout on the next frame; onReposition fires after it.
using UnityEngine;

public class UITable : UIWidgetContainer
{
    public delegate void OnReposition();

    public Vector2 padding = Vector2.zero;
    public bool repositionNow;
    public OnReposition onReposition;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            UIWidget w = t.GetComponent<UIWidget>();
            float h = w != null ? w.height : 0f;
            t.localPosition = new Vector3(padding.x, y - padding.y, t.localPosition.z);
            y -= h + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }
}
