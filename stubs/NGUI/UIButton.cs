// Stand-in for NGUI's UIButton: a UIButtonColor that also swaps the target's sprite back to its normal sprite in the
// Normal state, and that can be switched off (isEnabled, which also switches its collider).
using UnityEngine;

public class UIButton : UIButtonColor
{
    [System.NonSerialized] protected UISprite mSprite;
    [System.NonSerialized] protected UI2DSprite mSprite2D;
    [System.NonSerialized] protected string mNormalSprite;
    [System.NonSerialized] protected Sprite mNormalSprite2D;

    public string normalSprite
    {
        get
        {
            if (!mInitDone) OnInit();
            return mNormalSprite;
        }
        set
        {
            if (!mInitDone) OnInit();
            mNormalSprite = value;
            if (mSprite != null && mState == State.Normal) mSprite.spriteName = value;
        }
    }

    public override bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = mWidget as UISprite;
        mSprite2D = mWidget as UI2DSprite;
        if (mSprite != null) mNormalSprite = mSprite.spriteName;
        if (mSprite2D != null) mNormalSprite2D = mSprite2D.sprite2D;
    }

    /// <summary>
    /// Only the Normal state changes the sprite in this stub, unlike NGUI's UIButton, which also
    /// shows its hover, pressed and disabled sprites in those states.
    /// </summary>
    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        if (state != State.Normal) return;
        if (mSprite != null && !string.IsNullOrEmpty(mNormalSprite)) mSprite.spriteName = mNormalSprite;
        if (mSprite2D != null && mNormalSprite2D != null) mSprite2D.sprite2D = mNormalSprite2D;
    }
}
