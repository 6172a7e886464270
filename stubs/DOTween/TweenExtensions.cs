// Stand-in for DOTween's TweenExtensions: controlling and asking about one tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// Kills the tween; with complete it first jumps to its end (which runs OnComplete).
        public static void Kill(this Tween t, bool complete = false)
        {
            t.Kill(complete);
        }

        public static bool IsActive(this Tween t) { return t.active; }

        public static bool IsPlaying(this Tween t) { return t.active && t.isPlaying; }
    }
}
