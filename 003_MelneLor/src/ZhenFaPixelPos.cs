/// <summary>
/// One grid cell for formation drawing; the constructor stores i in m, j in n and isB in isBlack
/// unchanged.
/// </summary>
public class ZhenFaPixelPos
{
    public int m;
    public int n;
    public bool isBlack;

    public ZhenFaPixelPos(int i, int j, bool isB)
    {
        this.m = i;
        this.n = j;
        this.isBlack = isB;
    }
}
