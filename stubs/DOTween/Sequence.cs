// Stand-in for DOTween's Sequence: a timeline of tweens, intervals and callbacks. Tweens put into it stop being
// stepped on their own; the sequence shows each at its place on the timeline and runs each callback once when the
// play position passes it.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        struct Item
        {
            public float time;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Item> items = new List<Item>();
        readonly HashSet<int> firedCallbacks = new HashSet<int>();
        float duration;
        float lastInsertTime;

        internal override float Duration { get { return duration; } }

        void Adopt(Tween t)
        {
            TweenManager.Remove(t);
            t.isSequenced = true;
            t.isPlaying = false;
        }

        internal void InsertTween(float at, Tween t)
        {
            Adopt(t);
            items.Add(new Item { time = at, tween = t });
            lastInsertTime = at;
            if (at + t.Duration > duration) duration = at + t.Duration;
        }

        internal void InsertCallback(float at, TweenCallback callback)
        {
            items.Add(new Item { time = at, callback = callback });
            if (at > duration) duration = at;
        }

        /// Moves everything later by the given time (for the Prepend calls).
        internal void Shift(float by)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                Item it = items[i];
                it.time += by;
                items[i] = it;
            }
            duration += by;
            lastInsertTime += by;
        }

        internal void AppendInterval(float interval) { duration += interval; }

        internal float End { get { return duration; } }
        internal float LastInsertTime { get { return lastInsertTime; } }

        internal override void Goto(float time)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                Item it = items[i];
                if (time < it.time) continue;
                if (it.callback != null)
                {
                    if (firedCallbacks.Add(i)) it.callback();
                    continue;
                }
                Tween t = it.tween;
                if (t.isComplete || !t.active) continue;
                float local = time - it.time;
                t.Goto(local < t.Duration ? local : t.Duration);
                if (local >= t.Duration) t.Complete();
            }
        }

        internal override void OnKilled()
        {
            foreach (Item it in items)
                if (it.tween != null) it.tween.Kill(false);
        }
    }
}
