// Stand-in for NGUI's UILabel: a widget holding text with its font size, spacing and font. Measuring goes through
// NGUIText (UpdateNGUIText hands it this label's settings); GetUrlAtPosition finds the [url=...] link under a point.
using UnityEngine;

public class UILabel : UIWidget
{
    public delegate string ModifierFunc(string s);

    [SerializeField] string mText = string.Empty;
    [SerializeField] Font mTrueTypeFont;
    [SerializeField] int mFontSize = 16;
    [SerializeField] int mSpacingX;
    [SerializeField] int mSpacingY;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = string.Empty;
            if (mText == value) return;
            mText = value;
            mChanged = true;
        }
    }

    public Font trueTypeFont
    {
        get { return mTrueTypeFont; }
        set { if (mTrueTypeFont != value) { mTrueTypeFont = value; mChanged = true; } }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { if (mFontSize != value) { mFontSize = value; mChanged = true; } }
    }

    public int spacingX
    {
        get { return mSpacingX; }
        set { if (mSpacingX != value) { mSpacingX = value; mChanged = true; } }
    }

    public int spacingY
    {
        get { return mSpacingY; }
        set { if (mSpacingY != value) { mSpacingY = value; mChanged = true; } }
    }

    public void UpdateNGUIText()
    {
        NGUIText.fontSize = mFontSize;
        NGUIText.spacingX = mSpacingX;
        NGUIText.spacingY = mSpacingY;
        NGUIText.dynamicFont = mTrueTypeFont;
    }

    /// The link text of the [url=...] tag around the character printed at the given world point, or null.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (string.IsNullOrEmpty(mText)) return null;
        UpdateNGUIText();
        Vector3 local = transform.InverseTransformPoint(worldPos);
        Vector3 topLeft = localCorners[1];
        // This stub measures from the top-left corner, with left-aligned rows of fontSize +
        // spacingY and glyph widths without spacingX. NGUI instead finds the character among the
        // label's printed character positions, so its alignment is taken into account.
        float x = local.x - topLeft.x, y = topLeft.y - local.y;
        if (x < 0f || y < 0f) return null;
        var lines = NGUIText.WrapLines(mText, mWidth);
        int row = (int)(y / (mFontSize + mSpacingY));
        if (row >= lines.Count) return null;
        NGUIText.Line line = lines[row];
        int index = -1;
        float pos = 0f;
        for (int i = line.start; i < line.end; ++i)
        {
            int sym = NGUIText.SymbolLength(mText, i);
            if (sym > 0) { i += sym - 1; continue; }
            pos += NGUIText.GlyphWidth(mText[i]);
            if (x < pos) { index = i; break; }
        }
        if (index < 0) return null;
        int open = mText.LastIndexOf("[url=", index, System.StringComparison.Ordinal);
        if (open < 0) return null;
        int close = mText.LastIndexOf("[/url]", index, System.StringComparison.Ordinal);
        if (close > open) return null;
        int start = open + 5;
        int end = mText.IndexOf(']', start);
        return end > start ? mText.Substring(start, end - start) : null;
    }
}
