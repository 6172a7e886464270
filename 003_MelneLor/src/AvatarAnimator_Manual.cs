using UnityEngine;

/// <summary>
/// Plays an avatar's frame animation by hand: the clips come from the AvatarAnimationTemplate on the
/// object, and each frame is a cell (xIndex, yIndex) of a sheet of FrameWidth x FrameHeight cells in
/// the renderer's texture.
/// </summary>
public class AvatarAnimator_Manual : MonoBehaviour
{
    protected AvatarAnimationClip CurrClip;
    protected int CurrFrame;

    protected AvatarAnimationTemplate AnimationTemplate
    {
        get { return GetComponent<AvatarAnimationTemplate>(); }
    }

    /// <summary>
    /// Shows frame frameIndex of the named clip; an unknown clip name changes nothing.
    /// </summary>
    public void ManualPlayByFrame(string clipName, int frameIndex, bool isLoop)
    {
        AvatarAnimationClip clip = AnimationTemplate.GetClip(clipName);
        if (clip == null || clip.Frames == null || clip.Frames.Length == 0) return;
        CurrClip = clip;
        CurrFrame = isLoop ? frameIndex % clip.Frames.Length : Mathf.Clamp(frameIndex, 0, clip.Frames.Length - 1);
        UpdateRender();
    }

    protected void UpdateRender()
    {
        Renderer render = GetComponent<Renderer>();
        if (render == null || CurrClip == null) return;
        AvatarAnimationTemplate template = AnimationTemplate;
        AvatarAnimationFrame frame = CurrClip.Frames[CurrFrame];
        render.material.mainTextureScale = new Vector2(1f / template.FrameWidth, 1f / template.FrameHeight);
        render.material.mainTextureOffset = new Vector2(frame.xIndex / template.FrameWidth, frame.yIndex / template.FrameHeight);
    }
}
