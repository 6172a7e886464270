using MelneLor;

/// <summary>
/// What the fight keeps for the scene it is fought in.
/// </summary>
public static class FightGlobal
{
    /// <summary>
    /// The scene's map (rows, columns, camera bounds): the battle grid reads it as BaseMap.MapInfo.
    /// </summary>
    public static MapDataInfo SCENE_CAMERA
    {
        get { return BaseMap.MapInfo; }
        set { BaseMap.MapInfo = value; }
    }
}
