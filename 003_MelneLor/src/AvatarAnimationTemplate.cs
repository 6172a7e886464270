/*
 * Stores the named clips for one grid layout and finds clips by exact name.
 */
using UnityEngine;

[AddComponentMenu("QK/Animation/AvatarAnimationTemplate")]
public class AvatarAnimationTemplate : MonoBehaviour
{

    public AvatarAnimationClip[] Clips;

    public float FrameWidth = 10;
    public float FrameHeight = 10;

    public AvatarAnimationClip GetClip(string clipName)
    {
        // A null array and a missing name both give null. The search returns the first match.
        if (Clips == null) return null;
        foreach (var clip in Clips)
        {
            if (clip.clipName == clipName) return clip;
        }
        return null;
    }

    /// <summary>
    /// The array grows by one and the new clip is placed last. Names are not checked, so for a
    /// repeated name GetClip keeps returning the older clip.
    /// </summary>
    public void AddClip(string clipName)
    {

        var len = Clips == null ? 0 : Clips.Length;
        AvatarAnimationClip[] newArray = MemoryManage.Create(new AvatarAnimationClip[len + 1]);
        int i = 0;
        for (; i < len; i++)
        {
            newArray[i] = this.Clips[i];
        }
        var clip = MemoryManage.Create(new AvatarAnimationClip());
        clip.clipName = clipName;
        newArray[i] = clip;

        this.Clips = newArray;
    }
}
