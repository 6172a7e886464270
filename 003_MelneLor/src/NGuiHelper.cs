using UnityEngine;

/// <summary>
/// NGUI helpers for the game's windows: raising an object's widgets, and fading an object.
/// </summary>
public static class NGuiHelper
{
    /// <summary>
    /// Raises the depth of every widget in go and its children by delta (lowers it for a negative delta).
    /// </summary>
    public static void DepthUpward(GameObject go, int delta)
    {
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            w.depth += delta;
        }
    }

    /// <summary>
    /// Fades go's alpha to alpha over time seconds.
    /// </summary>
    public static void AlphaTo(GameObject go, float alpha, float time)
    {
        go.SetActive(true);
        TweenAlpha ta = go.AutoInstance<TweenAlpha>();
        ta.from = ta.value;
        ta.to = alpha;
        ta.duration = time;
        ta.style = UITweener.Style.Once;
        ta.onFinished.Clear();
        ta.ResetToBeginning();
        ta.PlayForward();
    }

    /// <summary>
    /// Fades go out over time seconds, then deactivates it.
    /// </summary>
    public static void FadeHide(GameObject go, float time)
    {
        AlphaTo(go, 0f, time);
        go.GetComponent<TweenAlpha>().onFinished.Add(new EventDelegate(() => go.SetActive(false)));
    }
}
