/*
 * Holds one sound row read from a table through column indexes that FillFieldIndex must set first.
 * The constructor scales the stored integers as it reads them.
 */
using UnityEngine;
public class AudioInfo
{
    internal static short IID;
    internal static short ISound;
    internal static short I2Dor3D;
    internal static short ISoundStart;
    internal static short IAnimMode;
    internal static short ILiveTime;
    public readonly int ID;
    public readonly string Sound;
    public readonly short m2Dor3D;
    public readonly float SoundStart;
    public readonly AudioAnimMode AnimMode;
    public readonly float LiveTime;

    public AudioInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        Sound = reader.GetS(ISound, row);
        m2Dor3D = reader.GetI16(I2Dor3D, row);
        // The cell is divided by 1000, so 250 gives 0.25.
        SoundStart = reader.GetI16(ISoundStart, row) / 1000f;
        // The short is cast directly, so a number with no matching AudioAnimMode member is still
        // stored.
        AnimMode = (AudioAnimMode)reader.GetI16(IAnimMode, row);
        // The cell is divided by 1000 and then doubled, so 1500 gives 3.0. AudioFxInfo.BuildLinks
        // compares this value.
        LiveTime = reader.GetI16(ILiveTime, row) / 1000f * 2;

    }
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        ISound = reader.ColumnName2Index("Sound");
        I2Dor3D = reader.ColumnName2Index("2Dor3D");
        ISoundStart = reader.ColumnName2Index("SoundStart");
        IAnimMode = reader.ColumnName2Index("AnimMode");
        ILiveTime = reader.ColumnName2Index("LiveTime");
    }
    public System.Text.StringBuilder conStr()
    {
        System.Text.StringBuilder b = new System.Text.StringBuilder();
        b.Append(IID);
        b.Append(ISound);
        b.Append(I2Dor3D);
        b.Append(ISoundStart);
        b.Append(IAnimMode);
        b.Append(ILiveTime);
        b.Append(ID);
        b.Append(Sound);
        b.Append(m2Dor3D);
        b.Append(SoundStart);
        b.Append(AnimMode);
        b.Append(LiveTime);
        return b;
    }
}
