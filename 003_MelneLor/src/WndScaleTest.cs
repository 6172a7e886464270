/*
 * Replaces any existing TweenScale with a new one. The new tween scales once from zero to one over
 * FadeTime, uses WndConfig's enter curve, and plays forward.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class WndScaleTest : MonoBehaviour
{
    public float FadeTime = 0.5f;
    public void DoTest()
    {
        var tweenScale = GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            Destroy(tweenScale);
        }
        tweenScale = this.gameObject.AddComponent<TweenScale>();
        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.style = UITweener.Style.Once;
        tweenScale.duration = FadeTime;
        tweenScale.animationCurve = MonoBehaviourSingleton<WndConfig>.Single.WndScaleEnterCurve;
        tweenScale.PlayForward();
    }
}
