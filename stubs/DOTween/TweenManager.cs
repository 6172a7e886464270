// Stand-in for DOTween's tween manager: keeps the playing tweens and steps them from the Update of a hidden
// component on a "[DOTween]" object, created with the first tween, on the engine stand-in's frame loop.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent s_Component;

        internal static T Add<T>(T t) where T : Tween
        {
            if (s_Component == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                s_Component = go.AddComponent<DOTweenComponent>();
            }
            t.createdFrame = Time.frameCount;
            tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        internal static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.createdFrame == Time.frameCount) continue;
                t.Step(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        /// Kills the tweens whose target or id is the given object, or that are that object; returns how many.
        internal static int Kill(object targetOrId, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!Matches(t, targetOrId)) continue;
                t.Kill(complete);
                ++n;
            }
            return n;
        }

        internal static int SetPlaying(object target, bool play)
        {
            int n = 0;
            foreach (Tween t in tweens)
            {
                if (!Matches(t, target) || t.isComplete || t.isPlaying == play) continue;
                t.isPlaying = play;
                ++n;
            }
            return n;
        }

        static bool Matches(Tween t, object o)
        {
            return ReferenceEquals(t, o) || (t.target != null && t.target.Equals(o)) || (t.id != null && t.id.Equals(o));
        }
    }

    /// The hidden component whose Update steps the tweens.
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() { TweenManager.Update(); }
    }
}
