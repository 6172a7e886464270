// Stand-in for NGUI's SpringPosition: moves an object toward a target position a little more each frame
// (a spring of the given strength) and switches itself off when it arrives.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;

    void Update()
    {
        float f = 1f - Mathf.Exp(-strength * Time.deltaTime);
        Vector3 pos = worldSpace ? transform.position : transform.localPosition;
        pos = Vector3.Lerp(pos, target, f);
        if ((pos - target).sqrMagnitude < 0.0001f)
        {
            pos = target;
            enabled = false;
        }
        if (worldSpace) transform.position = pos;
        else transform.localPosition = pos;
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        if (!sp.enabled) sp.enabled = true;
        return sp;
    }
}
