// Stand-in for Camera Path Animator's CameraPathAnimator: moves animationObject along the CameraPathPoint objects
// below it (in order, straight between points) over animationTime seconds on the engine stand-in's frame loop, and
// raises AnimationFinishedEvent at the end.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationFinishedEventHandler();

    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public Transform animationObject;
    public float animationTime = 10f;

    float mPercent;
    bool mPlaying;

    public void Play() { mPlaying = true; }

    /// Goes to the given fraction (0 to 1) of the path.
    public void Seek(float value)
    {
        mPercent = Mathf.Clamp01(value);
        Apply();
    }

    void Update()
    {
        if (!mPlaying) return;
        mPercent = animationTime > 0f ? Mathf.Clamp01(mPercent + Time.deltaTime / animationTime) : 1f;
        Apply();
        if (mPercent < 1f) return;
        mPlaying = false;
        if (AnimationFinishedEvent != null) AnimationFinishedEvent();
    }

    void Apply()
    {
        CameraPathPoint[] points = GetComponentsInChildren<CameraPathPoint>();
        if (animationObject == null || points.Length == 0) return;
        if (points.Length == 1) { animationObject.position = points[0].transform.position; return; }
        float f = mPercent * (points.Length - 1);
        int i = Mathf.Min((int)f, points.Length - 2);
        animationObject.position = Vector3.Lerp(points[i].transform.position, points[i + 1].transform.position, f - i);
    }
}
