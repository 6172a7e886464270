using System;
using MelneLor;

/// <summary>
/// Grid and direction arithmetic of the formations: where a formation slot lands on the battle map,
/// and which way a unit faces.
/// </summary>
public static class DataMath
{
    const float Cos30 = 0.8660254f;
    const float Diagonal = 0.70710677f;

    /// <summary>
    /// Column of a formation slot. The attacker's slots count from the left edge; the defender's are
    /// mirrored about the middle of the map. Even rows lie half a column to the right
    /// (BaseMap.CellToPosition), so there the mirror lands one column nearer the left.
    /// The indent only shifts the unit as it is drawn (AI_FightUnit.IndentPos), not its cell.
    /// </summary>
    public static int GetXGridIndex(int x, int z, ArmyFlag flag, bool indent)
    {
        if (flag == ArmyFlag.Attacker)
        {
            return x;
        }
        return BaseMap.MapInfo.MapActualColumn + 1 - x - (z % 2 == 0 ? 1 : 0);
    }

    /// <summary>
    /// Unit vector of a formation direction on the x/z plane for the attacker (Right is +x, Up is +z);
    /// the defender faces the mirrored way. None and All face forward.
    /// </summary>
    public static void GetPosOffset(ArmyFlag flag, AIDirection dir, out float ox, out float oz)
    {
        switch (dir)
        {
            case AIDirection.Up: ox = 0; oz = 1; break;
            case AIDirection.Down: ox = 0; oz = -1; break;
            case AIDirection.Left: ox = -1; oz = 0; break;
            case AIDirection.LeftUp: ox = -Diagonal; oz = Diagonal; break;
            case AIDirection.UpRight: ox = Diagonal; oz = Diagonal; break;
            case AIDirection.RightDown: ox = Diagonal; oz = -Diagonal; break;
            case AIDirection.DownLeft: ox = -Diagonal; oz = -Diagonal; break;
            case AIDirection.LeftUp30: ox = -Cos30; oz = 0.5f; break;
            case AIDirection.RightUp30: ox = Cos30; oz = 0.5f; break;
            case AIDirection.RightDown30: ox = Cos30; oz = -0.5f; break;
            case AIDirection.LeftDown30: ox = -Cos30; oz = -0.5f; break;
            default: ox = 1; oz = 0; break;
        }
        if (flag != ArmyFlag.Attacker)
        {
            ox = -ox;
        }
    }

    /// <summary>
    /// Angle of the direction (x, z) in radians, from 0 up to 2 pi.
    /// </summary>
    public static float GetHeadAngle(float x, float z)
    {
        return AIExtension.GetAngle(x, z);
    }
}
