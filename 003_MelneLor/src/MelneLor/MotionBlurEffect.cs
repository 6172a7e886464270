using UnityEngine;

namespace MelneLor
{
    /// <summary>
    /// The fight camera's image effect: the world brightness and whether motion blur is on.
    /// </summary>
    public class MotionBlurEffect : MonoBehaviour
    {
        public float Brightness = 1f;
        public bool EnableMotionBlur;
    }
}
