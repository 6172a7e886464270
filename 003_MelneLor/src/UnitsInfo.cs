/*
 * Holds one unit's grid coordinates, a few flags and a facing direction packed into a byte.
 */
using UnityEngine;
public class UnitsInfo
{
    public byte x;
    public byte z;
    private byte mdir;
    public byte chongzhuangFeiHd = 0;
    public bool indent;
    public bool isk;
    /// <summary>
    /// Stores the direction as a byte, so only AIDirection values within 0–255 read back unchanged.
    /// </summary>
    public AIDirection dir
    {
        get
        {
            return (AIDirection) mdir;
        }
        set
        {
            mdir = (byte) value;
        }
    }
}
