// Stand-in for NGUI's SpringPanel: springs a clipped panel toward a target local position, moving its clip offset
// the other way so the content scrolls under the clip, and calls onFinished on arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        float f = 1f - Mathf.Exp(-strength * Time.deltaTime);
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, f);
        bool arrived = (after - target).sqrMagnitude < 0.0001f;
        if (arrived) after = target;
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 d = after - before;
            panel.clipOffset -= new Vector2(d.x, d.y);
        }
        if (!arrived) return;
        enabled = false;
        if (onFinished != null) onFinished();
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
