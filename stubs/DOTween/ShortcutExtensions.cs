// Stand-in for DOTween's ShortcutExtensions: tweens of a transform's position and rotation that take the transform
// as their target, and the calls that kill, pause or play the tweens of a target.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored here and in DOLocalMove, unlike DOTween, which rounds
        /// the tweened values to integers when it is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.position, x => target.position = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(() => target.rotation, x => target.rotation = x, endValue, duration,
                (a, b, f) => Quaternion.Slerp(a, Quaternion.Euler(b), f));
            t.target = target;
            return TweenManager.Add(t);
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(() => target.localRotation, x => target.localRotation = x, endValue, duration,
                (a, b, f) => Quaternion.Slerp(a, Quaternion.Euler(b), f));
            t.target = target;
            return TweenManager.Add(t);
        }

        public static int DOKill(this Component target, bool complete = false) { return TweenManager.Kill(target, complete); }

        public static int DOPause(this Component target) { return TweenManager.SetPlaying(target, false); }

        public static int DOPlay(this Component target) { return TweenManager.SetPlaying(target, true); }
    }
}
