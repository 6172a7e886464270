using System;
using System.Collections.Generic;

/// <summary>
/// The ways a unit looks for its next cell toward a target (BaseMap.FindNextCell), by kind of
/// hero, and the cells a two-cell step passes between.
/// </summary>
public class DirectionGuideSchemeManage
{
    /// <summary>
    /// The adjacent directions a two-cell step passes between; one of them has to be free.
    /// </summary>
    public class pathwaysInfo
    {
        public byte[] ways;
    }

    /// <summary>
    /// BaseMap.GetNeighbor's directions by angle, 30 degrees apart counter-clockwise from +x: the
    /// adjacent cells at 0, 60, ... 300 and the two-cell steps between them.
    /// </summary>
    static readonly byte[] DirectionAt = { 5, 9, 4, 1, 3, 11, 8, 12, 7, 2, 6, 10 };

    /// <summary>
    /// How far to each side of the guide a unit may turn, in 30-degree steps.
    /// </summary>
    const int TurnSteps = 3;

    Dictionary<DirectionGuideSchemeType, DirectionGuideScheme> m_Schemes = new Dictionary<DirectionGuideSchemeType, DirectionGuideScheme>();
    Dictionary<int, pathwaysInfo> m_Pathways = new Dictionary<int, pathwaysInfo>();

    public DirectionGuideSchemeManage()
    {
        // The kinds of hero share one way of turning.
        foreach (DirectionGuideSchemeType type in Enum.GetValues(typeof(DirectionGuideSchemeType)))
        {
            DirectionGuideScheme scheme = new DirectionGuideScheme { Guides = new DirectionGuide[DirectionAt.Length] };
            for (int i = 0; i < DirectionAt.Length; i++)
            {
                scheme.Guides[i] = new DirectionGuide
                {
                    radian = (float)(i * Math.PI / 6),
                    GuideGrids_eq = Turns(i, 1),
                    GuideGrids_gt = Turns(i, 1),
                    GuideGrids_ls = Turns(i, -1),
                };
            }
            m_Schemes[type] = scheme;
        }
        // A two-cell step (odd positions of DirectionAt) passes between its two adjacent neighbours.
        for (int i = 1; i < DirectionAt.Length; i += 2)
        {
            m_Pathways[DirectionAt[i]] = new pathwaysInfo { ways = new byte[] { DirectionAt[i - 1], DirectionAt[(i + 1) % DirectionAt.Length] } };
        }
    }

    /// <summary>
    /// The guide's direction, then one step to the preferred side, one to the other, and so on.
    /// </summary>
    static byte[] Turns(int index, int preferred)
    {
        byte[] order = new byte[TurnSteps * 2 + 1];
        order[0] = DirectionAt[index];
        for (int step = 1; step <= TurnSteps; step++)
        {
            order[step * 2 - 1] = DirectionAt[(index + preferred * step + DirectionAt.Length * TurnSteps) % DirectionAt.Length];
            order[step * 2] = DirectionAt[(index - preferred * step + DirectionAt.Length * TurnSteps) % DirectionAt.Length];
        }
        return order;
    }

    public DirectionGuideScheme GetScheme(DirectionGuideSchemeType type)
    {
        return m_Schemes[type];
    }

    /// <summary>
    /// Null for a step to an adjacent cell.
    /// </summary>
    public pathwaysInfo GetPathwaysInfo(int direction)
    {
        pathwaysInfo info;
        m_Pathways.TryGetValue(direction, out info);
        return info;
    }
}
