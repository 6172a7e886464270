// Stand-in for DOTween's Tween: the common part of tweeners and sequences. A tween is stepped by the tween manager on
// the engine stand-in's frame loop (from the frame after its creation), runs OnComplete when it reaches its end and,
// when auto-kill is on (the default), is then killed, which runs OnKill.
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal bool autoKill = true;
        internal bool isRecyclable;
        internal bool isIndependentUpdate;
        internal Ease easeType = Ease.Linear;
        internal object target;
        internal object id;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool isSequenced;
        internal int createdFrame;
        internal float elapsed;

        internal abstract float Duration { get; }

        /// Shows the tween at the given time from its start (clamped to its length).
        internal abstract void Goto(float time);

        /// One frame of play; completes the tween at its end.
        internal void Step(float delta)
        {
            if (!active || !isPlaying || isComplete) return;
            elapsed += delta;
            Goto(elapsed);
            if (elapsed >= Duration) Complete();
        }

        internal void Complete()
        {
            if (isComplete) return;
            isComplete = true;
            isPlaying = false;
            Goto(Duration);
            if (onComplete != null) onComplete();
            if (autoKill && !isSequenced) Kill(false);
        }

        internal void Kill(bool complete)
        {
            if (!active) return;
            if (complete) Complete();
            if (!active) return;
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
            OnKilled();
            if (onKill != null) onKill();
        }

        internal virtual void OnKilled() { }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.OutQuart: { float u = 1f - t; return 1f - u * u * u * u; }
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)System.Math.Pow(2, -10 * t);
                default: return t;
            }
        }
    }

    /// Stand-in for DOTween's Tweener: a tween of one value.
    public abstract class Tweener : Tween
    {
    }
}
