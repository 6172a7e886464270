// Stand-in for NGUI's UIButtonColor: a button state (Normal, Hover, Pressed, Disabled) shown on a target widget;
// the Normal state shows defaultColor. Press events from UICamera.Notify switch between Pressed and Normal.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public GameObject tweenTarget;

    [System.NonSerialized] protected State mState = State.Normal;
    [System.NonSerialized] protected UIWidget mWidget;
    [System.NonSerialized] protected Color mDefaultColor = Color.white;
    [System.NonSerialized] protected bool mInitDone;

    public State state { get { return mState; } set { SetState(value, false); } }

    public Color defaultColor
    {
        get
        {
            if (!mInitDone) OnInit();
            return mDefaultColor;
        }
        set
        {
            if (!mInitDone) OnInit();
            mDefaultColor = value;
            if (mState == State.Normal && mWidget != null) mWidget.color = value;
        }
    }

    public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget.GetComponent<UIWidget>();
        if (mWidget != null) mDefaultColor = mWidget.color;
    }

    protected virtual void Awake()
    {
        if (!mInitDone) OnInit();
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    /// <summary>
    /// Only the Normal state recolours the widget in this stub, at once, and instant is ignored;
    /// NGUI's UIButtonColor tweens the target toward each state's own colour.
    /// </summary>
    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone) OnInit();
        mState = state;
        if (state == State.Normal && mWidget != null) mWidget.color = mDefaultColor;
    }
}
