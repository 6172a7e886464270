using UnityEngine;

namespace MelneLor
{
    /// <summary>
    /// The battlefield's light as a drawn part: the last one made is the scene light (P60E7) whose
    /// direction (FF683) and light (F6B1E) the hero models are lit with.
    /// </summary>
    internal class T648E : T41E3
    {
        static T648E s_Current;
        public static T648E P60E7 { get { return s_Current; } }

        public Light F6B1E;
        public Vector4 FF683;

        public T648E()
        {
            Light[] lights = Object.FindObjectsOfType<Light>();
            if (lights.Length > 0)
            {
                F6B1E = lights[0];
                // Shaders take the direction toward the light.
                FF683 = -F6B1E.transform.forward;
            }
            s_Current = this;
        }

        public void Update(float deltaTime) { }
        public void OnKeyChanged(DP_Key key) { }
        public void SetAlpha(float alpha) { }
        public void SetBrightness(float brightness) { }
        public void Destroy()
        {
            if (s_Current == this) s_Current = null;
        }
        public void OnUISet3DPos(Vector3 pos) { }
        public void OnYChanged(float y) { }
        public float P3E3C { get { return 0f; } }
        public void OnTransformChanged() { }
    }
}
