/*
 * Gives seeded random integers between min and max inclusive; for example, min 3 and max 5 take
 * Next() mod 3, giving 3, 4 or 5.
 */
using System;

public class QKRandom
{
    private System.Random m_render;
    public QKRandom( int seed )
    {
        m_render = new System.Random( seed );
    }

    public int RangeI( int min, int max )
    {
        return min + m_render.Next() % ( max - min + 1 );
    }
}
