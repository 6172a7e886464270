/*
 * A named sequence of grid frames played at a fixed per-frame duration.
 */
using UnityEngine;

[AddComponentMenu("QK/Animation/AvatarAnimationClip")]
public class AvatarAnimationClip : MonoBehaviour
{
    public string clipName;

    public float frameDuration;
    public AvatarAnimationFrame[] Frames;
}
