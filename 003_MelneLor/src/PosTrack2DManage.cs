using System.Collections.Generic;

/// <summary>
/// The position tracks of the fight's overhead panels; UpdatePos moves every 2D object each frame and
/// drops the tracks whose objects are gone.
/// </summary>
public class PosTrack2DManage
{
    List<PosTrack2D> tracks = new List<PosTrack2D>();

    public void Add(PosTrack2D track)
    {
        tracks.Add(track);
    }

    public void UpdatePos()
    {
        tracks.RemoveAll(t => !t.UpdatePos());
    }
}
