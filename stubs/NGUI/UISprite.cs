// Stand-in for NGUI's UISprite: a widget showing one named sprite of an atlas, with flip and fill amount.
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;
    [SerializeField] Flip mFlip = Flip.Nothing;
    [SerializeField] float mFillAmount = 1f;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { if (mAtlas != value) { mAtlas = value; mChanged = true; } }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { if (mSpriteName != value) { mSpriteName = value; mChanged = true; } }
    }

    public Flip flip
    {
        get { return mFlip; }
        set { if (mFlip != value) { mFlip = value; mChanged = true; } }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; mChanged = true; } }
    }

    public override Material material
    {
        get { return mAtlas != null ? mAtlas.spriteMaterial : mMat; }
        set { base.material = value; }
    }

    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    /// Takes the size of the sprite in its atlas.
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        // This stub takes the raw size from the atlas. NGUI also adds the sprite's padding and
        // scales by the atlas pixel size.
        if (sp != null) SetDimensions(sp.width, sp.height);
    }
}
