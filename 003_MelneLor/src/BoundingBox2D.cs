/// <summary>
/// The box around a set of rectangles (y grows downward: top is the smallest y). Reset empties it;
/// the first Merge takes its rectangle as the box.
/// </summary>
public class BoundingBox2D
{
    public float left;
    public float top;
    public float right;
    public float bottom;
    bool m_Empty = true;

    public void Reset()
    {
        left = top = right = bottom = 0f;
        m_Empty = true;
    }

    public void Merge(float x, float y, float width, float height)
    {
        if (m_Empty)
        {
            left = x;
            top = y;
            right = x + width;
            bottom = y + height;
            m_Empty = false;
            return;
        }
        if (x < left) left = x;
        if (y < top) top = y;
        if (x + width > right) right = x + width;
        if (y + height > bottom) bottom = y + height;
    }

    /// <summary>
    /// Moves each side out by its margin.
    /// </summary>
    public void CutMargin(float marginLeft, float marginTop, float marginRight, float marginBottom)
    {
        left -= marginLeft;
        top -= marginTop;
        right += marginRight;
        bottom += marginBottom;
    }
}
