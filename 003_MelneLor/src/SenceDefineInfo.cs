/*
 * Builds one SenceDefine row into readonly fields. FillFieldIndex must run on the reader before
 * any row is built, because the constructor reads each column through the static indexes it
 * stores. conStr joins every field into one StringBuilder, arrays element by element.
 */
using System;
using System.Text;

/// <summary>
/// One row of the SenceDefine table: a scene, the bundles it depends on (';'-separated, "-1" for
/// none), its music (a '|'-separated list of AudioFx ids), the pause between tracks in
/// milliseconds and the MapData row of its camera.
/// </summary>
public class SenceDefineInfo
{
    /// <summary>
    /// These column indexes are shared by every row and stay zero until FillFieldIndex sets them.
    /// </summary>
    internal static short IID;
    internal static short ISceneName;
    internal static short IDependPacks;
    internal static short ISenceMusicAudiofxID;
    internal static short IMusicInterval;
    internal static short ICamera;
    public readonly int ID;
    public readonly string SceneName;
    public readonly string[] DependPacks;
    public readonly int[] SenceMusicAudiofxID;
    public readonly float MusicInterval;
    public readonly int Camera;

    public SenceDefineInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(IID, row);
        SceneName = reader.GetS(ISceneName, row);
        string packs = reader.GetS(IDependPacks, row);
        // An empty cell or "-1" gives an empty array; "a;b" gives {"a", "b"}.
        DependPacks = string.IsNullOrEmpty(packs) || packs == "-1" ? new string[0] : packs.Split(';');
        string music = reader.GetS(ISenceMusicAudiofxID, row);
        // "12|7" gives {12, 7}; int.Parse throws on an entry that is not a number, such as "3|x",
        // and the exception leaves the constructor.
        SenceMusicAudiofxID = string.IsNullOrEmpty(music) ? new int[0] : Array.ConvertAll(music.Split('|'), int.Parse);
        // Milliseconds become seconds: 2500 gives 2.5.
        MusicInterval = reader.GetI32(IMusicInterval, row) / 1000f;
        Camera = reader.GetI32(ICamera, row);
    }

    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        ISceneName = reader.ColumnName2Index("SceneName");
        IDependPacks = reader.ColumnName2Index("DependPacks");
        ISenceMusicAudiofxID = reader.ColumnName2Index("SenceMusicAudiofxID");
        IMusicInterval = reader.ColumnName2Index("MusicInterval");
        ICamera = reader.ColumnName2Index("Camera");
    }

    public StringBuilder conStr()
    {
        StringBuilder b = new StringBuilder();
        b.Append(ID);
        b.Append(SceneName);
        // Values are appended with no separator, so "ab" and "a;b" entries can give the same text.
        Array.ForEach(DependPacks, v => b.Append(v));
        Array.ForEach(SenceMusicAudiofxID, v => b.Append(v));
        b.Append(MusicInterval);
        b.Append(Camera);
        return b;
    }
}
