// Stand-in for NGUI's UISpriteData: where one sprite lies in its atlas texture, in pixels, with its borders.
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x;
    public int y;
    public int width;
    public int height;
    public int borderLeft;
    public int borderRight;
    public int borderTop;
    public int borderBottom;
}
