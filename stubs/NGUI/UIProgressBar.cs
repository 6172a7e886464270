// Stand-in for NGUI's UIProgressBar: a value from 0 to 1 shown as the fill of its foreground sprite, and an alpha
// applied to its foreground and background widgets. A changed value runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public OnDragFinished onDragFinished;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected float mValue = 1f;
    float mAlpha = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            ForceUpdate();
            UIProgressBar before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    public float alpha
    {
        get { return mAlpha; }
        set
        {
            mAlpha = value;
            if (foregroundWidget != null) foregroundWidget.alpha = value;
            if (backgroundWidget != null) backgroundWidget.alpha = value;
        }
    }

    /// Shows the value on the foreground now.
    public virtual void ForceUpdate()
    {
        UISprite sp = foregroundWidget as UISprite;
        if (sp != null) sp.fillAmount = mValue;
    }
}
