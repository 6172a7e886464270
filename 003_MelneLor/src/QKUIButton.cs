/*
 * Extends UIButton. After the base init, it takes the normal sprite from inspector fields that
 * match the widget's sprite type, then applies the Normal state at once.
 */
using UnityEngine;

[AddComponentMenu("QK/UI/QKUIButton")]
public class QKUIButton : UIButton
{
    public Sprite normalSpriteSprite2D;
    public string normalSpriteSprite;

    protected override void OnInit()
    {
        base.OnInit();

        mSprite = mWidget as UISprite;
        mSprite2D = mWidget as UI2DSprite;
        if (mSprite != null)
        {
            mNormalSprite = normalSpriteSprite;
        }
        if (mSprite2D != null)
        {
            mNormalSprite2D = normalSpriteSprite2D;
        }
        SetState(UIButtonColor.State.Normal, true);
    }
}
