/*
 * Advances the inherited manual animator through the current clip's frames on each GameLoop
 * update. The update is registered in OnEnable and removed in OnDestroy.
 */
using UnityEngine;

[AddComponentMenu("QK/Animation/AvatarAnimator_Auto")]
public class AvatarAnimator_Auto : AvatarAnimator_Manual
{
    bool isPlaying;
    protected bool IsLoop;
    protected float lostTime = 0;

    public void Play(string clipName, bool randomStart, bool isLoop)
    {
        var clip = AnimationTemplate.GetClip(clipName);
        if (clip == null)
        {
            return;
        }

        // The clip and state are set only after the lookup succeeds, so an unknown name leaves any
        // current playback running.
        CurrClip = clip;
        isPlaying = true;

        IsLoop = isLoop;
        this.lostTime = 0;

        // Random.Range with integers excludes its upper bound, so the start frame is chosen from 0
        // to Length - 2, and a one-frame clip starts at 0.
        var firstIndex = randomStart ? UnityEngine.Random.Range(0, CurrClip.Frames.Length - 1) : 0;

        ManualPlayByFrame(clipName, firstIndex, isLoop);
    }




    void OnEnable()
    {
        GameLoop.RegUpdate(IUpdate);
    }

    void OnDestroy()
    {
        GameLoop.UnRegUpdate(IUpdate);
    }

    public void Stop()
    {
        isPlaying = false;
    }

    void IUpdate()
    {
        if (!isPlaying) return;

        lostTime += Time.deltaTime;
        float frameDuration = CurrClip.frameDuration;
        // At most one frame is advanced per call. With a duration of 0.1 and a delta of 0.25, one
        // frame moves forward and 0.15 carries over to the next call.
        if (lostTime >= frameDuration)
        {
            lostTime -= frameDuration;
            this.CurrFrame++;
            
            if (this.CurrFrame >= CurrClip.Frames.Length)
            {
                if (IsLoop)
                {
                    this.CurrFrame = 0;
                    this.UpdateRender();
                }
                else
                {
                    // A non-looping clip stays on its last frame, which was already rendered on
                    // the step that reached it.
                    this.CurrFrame = CurrClip.Frames.Length - 1;
                    this.isPlaying = false;
                }
            }
            else
            {
                this.UpdateRender();
            }
        }
    }


}
