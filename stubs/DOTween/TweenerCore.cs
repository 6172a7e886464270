// Stand-in for DOTween's TweenerCore: tweens one value from what the getter gives at its first step to the end value,
// writing each eased step through the setter.
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        readonly System.Func<T1, T2, float, T1> lerp;
        readonly float duration;
        T1 startValue;
        readonly T2 endValue;
        bool started;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, System.Func<T1, T2, float, T1> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override float Duration { get { return duration; } }

        internal override void Goto(float time)
        {
            if (!started)
            {
                started = true;
                startValue = getter();
            }
            float t = duration <= 0f ? 1f : System.Math.Min(1f, System.Math.Max(0f, time / duration));
            setter(lerp(startValue, endValue, Evaluate(easeType, t)));
        }
    }
}
