/*
 * Holds a jagged grid of RangeGrids cells, each owning a collection of RangeGrid entries. A
 * visitor walks all entries, the AngleOrder reversal is built on that visitor, and Clone copies
 * the grid structure.
 */
using System;
public class RangeShape
{
    public RangeGrids[][] Grids;


    /// <summary>
    /// Walks rows, then cells, in index order and skips null cells; Grids and every row must be
    /// non-null.
    /// </summary>
    public void ForeachGrid(Action<RangeGrid> callBack)
    {
        int leng = Grids.Length;
        for (int k = 0; k < leng; k++)
        {
            var row = Grids[k];
            int len = row.Length;
            for (int i = 0; i < len; i++)
            {
                if (row[i] != null)
                {
                    foreach (var grid in row[i].Grids)
                    {
                        callBack.Invoke(grid);
                    }
                }
            }

        }
    }


    /// <summary>
    /// 反转角度顺序
    /// </summary>
    public void ReverseAngleOrder()
    {
        short maxAngleOrder = 0;
        ForeachGrid((grid) =>
        {
            if (grid.AngleOrder > maxAngleOrder)
            {
                maxAngleOrder = grid.AngleOrder;
            }
        });
        // Adding 1 makes the results run from 1 up to max+1 rather than 0 to max. Example: orders
        // 0, 1, 2 become 3, 2, 1. The byte cast wraps any result above 255.
        maxAngleOrder++;
        ForeachGrid((grid) =>
        {
            grid.AngleOrder = (byte)(maxAngleOrder - grid.AngleOrder);
        });
    }


    public RangeShape Clone()
    {
        RangeShape shape = PrivaLix.Create<RangeShape>(new RangeShape());
        var wlen = this.Grids.Length;
        shape.Grids = PrivaLix.Create<RangeGrids[][]>(new RangeGrids[wlen][]);
        for (int i = 0; i < wlen; i++)
        {
            RangeGrids[] horssonalList = Grids[i];
            var hlen = horssonalList.Length;
            RangeGrids[] col = shape.Grids[i] = PrivaLix.Create<RangeGrids[]>(new RangeGrids[hlen]);
            for (int j = 0; j < hlen; j++)
            {
                RangeGrids rangeGridlist = horssonalList[j];
                // Null cells stay null, and every other cell is copied through its own Clone into
                // new outer and row arrays of the same lengths.
                col[j] = rangeGridlist == null ? null : rangeGridlist.Clone();
            }
        }
        return shape;
    }
}
