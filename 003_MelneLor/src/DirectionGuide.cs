/// <summary>
/// The order in which a unit tries the grid directions (BaseMap.GetNeighbor, 1 to 12) when its
/// target lies about `radian` away: exactly on it, on its counter-clockwise side (gt) or on its
/// clockwise side (ls). The first entry is the guide's own direction.
/// </summary>
public class DirectionGuide
{
    public float radian;
    public byte[] GuideGrids_eq;
    public byte[] GuideGrids_gt;
    public byte[] GuideGrids_ls;
}
