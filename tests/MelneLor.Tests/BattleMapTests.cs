using MelneLor;
using Xunit;

/// <summary>
/// A unit's way across the battle grid (BaseMap.FindNextCell with the guides AI_Single.Init makes).
/// </summary>
[Collection("Engine")]
public class BattleMapTests
{
    [Fact]
    public void NextCell_IsTheStepTowardTheTarget_AdjacentOrTwoCellsAcross()
    {
        Game.Boot();
        // Map 1: 20 columns by 12 rows.
        BaseMap.MapInfo = MonoEX.Singleton<SData_MapData>.Single.Get(1);
        GridMap map = new GridMap();
        map.Init(20, 12);
        FightGrid from = map.Get(5, 6);

        // Straight right: the adjacent cell (direction 5).
        FightGrid next = map.FindNextCell(0, DirectionGuideSchemeType.MengJiang, from, null, map.Get(10, 6), out bool behind, out AI_FightUnit enemy, out AI_FightUnit ally);
        Assert.Same(map.Get(6, 6), next);
        Assert.False(behind);

        // 30 degrees up-right, between the adjacent right and up-right cells: the two-cell step
        // (direction 9), open because both cells it passes between are free.
        next = map.FindNextCell(0, DirectionGuideSchemeType.MengJiang, from, null, map.Get(10, 3), out behind, out enemy, out ally);
        Assert.Same(map.Get(7, 5), next);
        Assert.False(behind);
    }
}
