/*
 * Drives a battle panel's tween animations and a set of particle effects as two independent
 * toggles. The constructor gathers the tweeners and particle systems once. Expand and Collapse
 * pick one tween group and play it forward or in reverse. PlayEffect and StopEffect start or stop
 * every particle system, and a flag stops them from repeating.
 */
using UnityEngine;

namespace MelneLor
{
    internal class BattleButtonEffect
    {
        //点击按钮后UI动画,法术+特效
        private UITweener[] m_Tweeners;
        private ParticleSystem[] m_Particles;
        //是否展开挂机面板
        private bool m_EffectPlaying = false;
        private bool m_Expanded = false;

        public BattleButtonEffect(GameObject panel, GameObject effectRoot)
        {
            // GetComponentsInChildren runs only here and by default skips inactive objects, so
            // components added or activated later are never played.
            m_Particles = effectRoot.GetComponentsInChildren<ParticleSystem>();
            m_Tweeners = panel.GetComponentsInChildren<UITweener>();
        }

        public void Expand(bool reset)
        {
            m_Expanded = true;

            // With reset, group 26 is rewound and played; otherwise group 25 continues from its
            // current point. Collapse plays group 25 in reverse, so the non-reset calls toggle one
            // shared group.
            int group = reset ? 26 : 25;
            int length = m_Tweeners.Length;
            for (int i = 0; i < length; i++)
            {
                UITweener tw = m_Tweeners[i];
                if (tw.tweenGroup != group)
                {
                    continue;
                }
                if (reset) tw.ResetToBeginning();
                tw.PlayForward();
            }
        }

        public void Collapse(bool reset)
        {
            m_Expanded = false;

            // Reset collapses use group 24, a group separate from Expand's group 26.
            int group = reset ? 24 : 25;
            int length = m_Tweeners.Length;
            for (int i = 0; i < length; i++)
            {
                UITweener tw = m_Tweeners[i];
                if (tw.tweenGroup != group)
                {
                    continue;
                }
                if (reset) tw.ResetToBeginning();
                tw.PlayReverse();
            }
        }

        public void StopEffect()
        {
            if (m_EffectPlaying == false)
            {
                return;
            }
            m_EffectPlaying = false;

            int length = m_Particles.Length;
            for (int i = 0; i < length; i++)
            {
                m_Particles[i].Stop();
            }
        }

        public void PlayEffect()
        {
            if (m_EffectPlaying == true)
            {
                return;
            }
            // The flag records the request, not whether the particles are still emitting, so a
            // second PlayEffect is ignored until StopEffect runs.
            m_EffectPlaying = true;

            int length = m_Particles.Length;
            for (int i = 0; i < length; i++)
            {
                m_Particles[i].Play(false);
            }
        }

        public bool IsEffectPlaying
        {
            get
            {
                return m_EffectPlaying;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return m_Expanded;
            }
        }
    }
}
