// Stand-in for the Unity engine's Animator: keeps its parameters, speed and the state last played on
// each layer; nothing is animated. The clip info of a layer is the state played there, as a clip of that name.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AnimationClip : Object
    {
    }

    public partial struct AnimatorClipInfo
    {
        public AnimationClip clip;
        public float weight;
    }

    public partial class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        readonly Dictionary<int, string> m_States = new Dictionary<int, string>();

        public float speed = 1f;

        public void Play(string stateName) { Play(stateName, 0, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_States[layer < 0 ? 0 : layer] = stateName;
        }

        public void PlayInFixedTime(string stateName) { PlayInFixedTime(stateName, 0, float.NegativeInfinity); }

        public void PlayInFixedTime(string stateName, int layer, float fixedTime)
        {
            m_States[layer < 0 ? 0 : layer] = stateName;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            string state;
            if (!m_States.TryGetValue(layerIndex, out state))
                return new AnimatorClipInfo[0];
            AnimationClip clip = new AnimationClip();
            clip.name = state;
            return new AnimatorClipInfo[] { new AnimatorClipInfo { clip = clip, weight = 1f } };
        }

        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public void SetTrigger(string name) { m_Params[name] = true; }
    }
}
