/*
 * Holds a hex battle grid of FightGrid cells addressed by 1-based column and row, where odd rows
 * sit on whole column steps and even rows are shifted half a cell in x, and converts between cells
 * and world x/z. Init builds Cells and must run before any lookup. GetCell bounds-checks against
 * the static MapInfo, and the neighbor, ring and body queries all go through it, so off-map cells
 * come back null. FindNextCell and FindNextCellStopAtAlly choose a unit's next step from a guide
 * scheme's ordered direction list. They test each candidate through CheckCell, which also reports
 * the ally and enemy units that blocked the way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SmallJson;
using LuaInterface;
using System.IO;

#pragma warning disable 219
namespace MelneLor
{
    /// <summary>
    /// 基础地图系统
    /// </summary>
    public class BaseMap : I_Map
    {
        /// <summary>
        /// Rounded square root of three. Times the cell edge length it gives the x distance between
        /// column centers, and HalfSqrt3 gives the extra x shift of even rows.
        /// </summary>
        public const float Sqrt3 = 1.732f;//Mathf.Sqrt(3);
        public const float HalfSqrt3 = 1.732f * 0.5f;

        public const short NoValue = 0;
        /// <summary>
        /// Indexed [row - 1, column - 1] and filled by Init with one FightGrid per cell.
        /// </summary>
        public FightGrid[,] Cells;
        public int ColumnCount;
        /// <summary>
        /// Set by Init. CellToPosition measures z from RowCount, so row RowCount lies at z 0 and z
        /// grows as the row number falls.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// Offset tables for GetNeighbor, indexed by direction minus one. Odd and even rows share
        /// the row offsets but differ in column offsets because even rows sit half a cell right.
        /// Directions 3 to 8 give the six touching cells: two in row - 1, one to the right, two in
        /// row + 1, one to the left. Directions 1, 2 and 9 to 12 give the six cells at distance two
        /// that sit between pairs of touching cells.
        /// </summary>
        public BaseMap()
        {
            oddColumnOffsets = PrivaLix.Create<short[]>(new short[] { 0, 0, -1, 0, 1, 0, -1, -1, 1, 1, -2, -2 });
            oddRowOffsets = PrivaLix.Create<short[]>(new short[] { -2, 2, -1, -1, 0, 1, 1, 0, -1, 1, -1, 1 });
            evenColumnOffsets = PrivaLix.Create<short[]>(new short[] { 0, 0, 0, 1, 1, 1, 0, -1, 2, 2, -1, -1 });
            evenRowOffsets = PrivaLix.Create<short[]>(new short[] { -2, 2, -1, -1, 0, 1, 1, 0, -1, 1, -1, 1 });
        }
        //地图基础数据
        public static MapDataInfo MapInfo = null;
        /// <summary>
        /// 1.5 edge lengths. CellToPosition and WorldToGrid use it as the z distance between
        /// consecutive rows, since offset hex rows interlock.
        /// </summary>
        public static float RowSpacing//在X轴上两格之间的长度
        {
            get
            {
                return 1.5f * MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang;
            }
        }
        /// <summary>
        /// Edge length times Sqrt3, which is the same x distance between neighbouring columns that
        /// CellToPosition computes inline.
        /// </summary>
        public static float ColumnSpacing//在Z轴上两格之间的长度
        {
            get 
            {
                return (MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang * Sqrt3);
            }
        }
        /// <summary>
        /// Delegates to FightGrid.DistanceTo, so both nodes are expected to be FightGrid instances.
        /// </summary>
        public float AdjacentDistance(I_PathNode a,I_PathNode b)
        {
            FightGrid nodeA = a as FightGrid;
            FightGrid nodeB = b as FightGrid;
            return nodeA.DistanceTo(nodeB);
        }
        /// <summary>
        /// Heuristic estimate, the sum of the absolute X and Z differences. For example, cells at
        /// (0, 0) and (3, 1.5) give 4.5.
        /// </summary>
        public float DstimateDistance(I_PathNode a,I_PathNode b)
        {
            FightGrid nodeA = a as FightGrid;
            FightGrid nodeB = b as FightGrid;
            return Math.Abs(nodeA.X-nodeB.X)+Math.Abs(nodeA.Z-nodeB.Z);
        }

        /// <summary>
        /// The bounds come from the static MapInfo, not from ColumnCount and RowCount. MapInfo must
        /// therefore be set, and its actual size must not exceed the Cells array, or GetCell
        /// indexes past it.
        /// </summary>
        public bool IsInside(int column, int row)
        {
            return (column >= 1 && column <= MapInfo.MapActualColumn && row >= 1 && row <= MapInfo.MapActualRow);
        }
        /// <summary>
        /// Searches outward in rings of growing radius around the cell and returns the first cell
        /// whose IsOccupied is false. The loop has no other exit, so it only ends once such a cell
        /// exists within reach. Cells outside the map come back null from GetCell and are skipped.
        /// </summary>
        public FightGrid FindNearestFreeCell(int column, int row)
        {
            FightGrid cell = this.GetCell(column, row);
            if (cell != null && cell.IsOccupied == false)
                return (cell);
            // Row parity decides where each ring row starts. Both helpers take the center column
            // and the row distance and return the leftmost ring column in that row.
            Func<int, int, int> rowStart = (row % 2 == 1) ? (Func<int, int, int>)OddRowStart : (Func<int, int, int>)EvenRowStart;
            int radius = 1;
            while (true)
            {
                // Each ring begins with the two same-row cells at column minus and plus radius.
                FightGrid candidate = this.GetCell(column - radius, row);
                if (candidate != null && candidate.IsOccupied == false)
                    return (candidate);
                candidate = this.GetCell(column + radius, row);
                if (candidate != null && candidate.IsOccupied == false)
                    return (candidate);
                // Rows strictly between the center and the ring's top and bottom hold only the
                // ring's two end cells, and spread pushes them out from the step-distance span.
                // Example: odd row 5, column 4, radius 2, step 1 gives OddRowStart 3 and right 4,
                // then spread 1 makes columns 2 and 5 in rows 4 and 6.
                for (int step = 1; step < radius; ++step)
                {
                    int left = rowStart(column, step);
                    int right = left + step;
                    int spread = radius - step;
                    left -= spread;
                    right += spread;
                    int upRow = row - step;
                    int downRow = row + step;
                    candidate = this.GetCell(left, upRow);
                    if (candidate != null && candidate.IsOccupied == false)
                        return (candidate);
                    candidate = this.GetCell(right, upRow);
                    if (candidate != null && candidate.IsOccupied == false)
                        return (candidate);
                    candidate = this.GetCell(left, downRow);
                    if (candidate != null && candidate.IsOccupied == false)
                        return (candidate);
                    candidate = this.GetCell(right, downRow);
                    if (candidate != null && candidate.IsOccupied == false)
                        return (candidate);
                }
                // The ring's top and bottom rows are filled in full. In the same example
                // OddRowStart(4, 2) is 3, so rows 3 and 7 are tried at columns 3 to 5. For radius
                // 1 only this loop and the same-row cells run.
                int edgeLeft = rowStart(column, radius);
                int edgeRight = edgeLeft + radius;
                int topRow = row - radius;
                int bottomRow = row + radius;
                for (int x = edgeLeft; x <= edgeRight; ++x)
                {
                    candidate = this.GetCell(x, topRow);
                    if (candidate != null && candidate.IsOccupied == false)
                        return (candidate);
                    candidate = this.GetCell(x, bottomRow);
                    if (candidate != null && candidate.IsOccupied == false)
                        return (candidate);
                }
                radius++;
            }
        }
        public FightGrid GetCell(int column,int row)//会返回为NULL
        {
            if (IsInside(column, row) == false)
                return null;
            // Converts the 1-based coordinates to the 0-based array index.
            return Cells[row - 1, column - 1];
        }
        /// <summary>
        /// From an odd row, rows an odd distance away are shifted right, so the half-cell shift
        /// rounds up. OddRowStart(4, 1) is 3, and OddRowStart(4, 2) is also 3.
        /// </summary>
        static private int OddRowStart(int column,int distance)
        {
            return column - (distance + 1) / 2;
        }
        /// <summary>
        /// From an even row, rows an odd distance away are shifted left, so the shift rounds down.
        /// EvenRowStart(4, 1) is 4, and EvenRowStart(4, 2) is 3.
        /// </summary>
        static private int EvenRowStart(int column,int distance)
        {
            return column - distance / 2;
        }
        /// <summary>
        /// Reads RowCount, so it gives the intended result only after Init has set it.
        /// </summary>
        public void GridToWorld(int column,int row,out float x,out float z)
        {
            CellToPosition(RowCount,column,row,out x,out z);
        }
        /// <summary>
        /// Odd rows put column c at c times Sqrt3 edge lengths, and even rows sit half a cell
        /// further right. Example with edge 1 and rowCount 10: column 2, row 3 gives x 3.464 and z
        /// 10.5, while column 2, row 2 gives x 4.33 and z 12.
        /// </summary>
        static public void CellToPosition(int rowCount, int column, int row, out float x, out float z)
        {
            z = (rowCount - row) * RowSpacing;
            x = column * Sqrt3;
            if (row % 2 != 1)
                x += HalfSqrt3;
            x *= MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang;
        }
        /// <summary>
        /// Inverse of CellToPosition, rounding to the nearest cell. For example, z 12 gives row 10 - 8
        /// = 2; x 6.062 minus 0.866, divided by 1.732, gives column 3. The row parity must be known
        /// before the half-cell x shift can be undone, so the row is computed first.
        /// </summary>
        public void WorldToGrid(float x,float z,out int column,out int row)
        {
            // Nothing here checks bounds, so the result can lie off the map; pass it to GetCell or
            // IsInside before using it.
            row = RowCount - Mathf.RoundToInt(z / RowSpacing);
            x /= MonoEX.Singleton<SData_MapConstantData>.Single.TerrainCellBianchang;
            if (row % 2 != 1)
            {
                x -= HalfSqrt3;
            }
            column = Mathf.RoundToInt(x / Sqrt3);
        }

        /// <summary>
        /// Drops every cell's Unit reference. Init must have run so that Cells is filled.
        /// </summary>
        public void ClearUnits()
        {
            for (int rowIndex = 0; rowIndex < RowCount; ++rowIndex)
            {
                for (int columnIndex = 0; columnIndex < ColumnCount; ++columnIndex)
                {
                    FightGrid cell = Cells[rowIndex, columnIndex];
                    cell.Unit = null;
                }
            }
        }
        /// <summary>
        /// Takes bytes, so a map has at most 255 columns and rows. RowCount is set before the loop
        /// because GridToWorld reads it for each cell's z.
        /// </summary>
        public void Init(byte columns,byte rows)
        {
            ColumnCount = columns;
            RowCount = rows;
            Cells = PrivaLix.Create<FightGrid[,]>(new FightGrid[rows, columns]);
            for (byte rowIndex = 0; rowIndex < rows; ++rowIndex)
            {
                byte row = (byte)(rowIndex + 1);
                for (byte columnIndex = 0; columnIndex < columns; ++columnIndex)
                {
                    byte column = (byte)(columnIndex + 1);
                    float x,z;
                    GridToWorld(column,row,out x,out z);
                    Cells[rowIndex, columnIndex] = PrivaLix.Create<FightGrid>(new FightGrid(column, row,x,z));
                }
            }
        }
        short[] oddColumnOffsets;
        short[] oddRowOffsets;
        short[] evenColumnOffsets;
        short[] evenRowOffsets;

        /// <summary>
        /// Returns null for a direction outside 1 to 12 or a target off the map. Example: odd row
        /// 5, column 4, direction 3 reads index 2 with offsets (-1, -1) and gives column 3, row 4.
        /// </summary>
        public FightGrid GetNeighbor(int column,int row,int direction)
        {
            if (direction < 1 || direction > 12)
                return null;
            direction--;
            if (row % 2 == 1)
                return GetCell(column + oddColumnOffsets[direction],row + oddRowOffsets[direction]);
            return GetCell(column + evenColumnOffsets[direction],row + evenRowOffsets[direction]);
        }
        /// <summary>
        /// The vector is first reduced to one of directions 3 to 8, so only touching cells can come
        /// back.
        /// </summary>
        public FightGrid GetNeighborByVector(int column,int row,float x,float z)
        {
            return GetNeighbor(column,row,DirectionFromVector(x,z));
        }
        /// <summary>
        /// Returns only values 3 to 8. Angles at or above the last threshold are moved below zero
        /// by subtracting a full turn, so they land in the same band as small angles. Example: 6.0
        /// becomes about -0.283, which is below 0.5236 and gives direction 5, the same result as
        /// 0.3.
        /// </summary>
        public int DirectionFromVector(float x,float z)
        {
            float angle = AIExtension.GetAngle(x, z);
            if (angle >= 5.759586532)
                angle = -(float)(6.283185307179586 - angle);
            int direction;
            if (angle < 2.617993878)
                if (angle < 0.523598776)
                    direction = 5;
                else if (angle < 1.570796327)
                    direction = 4;
                else
                    direction = 3;
            else
                if (angle < 3.665191429)
                direction = 8;
            else if (angle < 4.71238898)
                direction = 7;
            else if (angle < 5.759586532)
                direction = 6;
            else
                direction = 5;
            return direction;
        }
        /// <summary>
        /// Left, Right, Up and Down ignore row parity. Up and Down move two rows so the column
        /// stays aligned. The diagonal cases depend on parity because even rows sit half a cell
        /// right, and each 30 case reaches one column further out than the matching plain diagonal.
        /// Unlisted values give null.
        /// </summary>
        public FightGrid GetCellInDirection(int column,int row,AIDirection direction)
        {
            switch (direction)
            {
                case AIDirection.Left:
                    return this.GetCell(column - 1,row);
                case AIDirection.Right:
                    return this.GetCell(column + 1,row);
                case AIDirection.Up:
                    return this.GetCell(column,row - 2);
                case AIDirection.Down:
                    return this.GetCell(column,row + 2);
            }
            bool oddRow = row % 2 == 1;
            switch (direction)
            {
                case AIDirection.LeftUp:
                    return oddRow ? this.GetCell(column - 1, row - 1) : this.GetCell(column, row - 1);
                case AIDirection.UpRight:
                    return oddRow ? this.GetCell(column, row - 1) : this.GetCell(column + 1, row - 1);
                case AIDirection.DownLeft:
                    return oddRow ? this.GetCell(column - 1, row + 1) : this.GetCell(column, row + 1);
                case AIDirection.RightDown:
                    return oddRow ? this.GetCell(column, row + 1) : this.GetCell(column + 1, row + 1);
                case AIDirection.LeftUp30:
                    return oddRow ? this.GetCell(column - 2, row - 1) : this.GetCell(column - 1, row - 1);
                case AIDirection.LeftDown30:
                    return oddRow ? this.GetCell(column - 2, row + 1) : this.GetCell(column - 1, row + 1);
                case AIDirection.RightUp30:
                    return oddRow ? this.GetCell(column + 1, row - 1) : this.GetCell(column + 2, row - 1);
                case AIDirection.RightDown30:
                    return oddRow ? this.GetCell(column + 1, row + 1) : this.GetCell(column + 2, row + 1);
                default:
                    return null;
            }
        }

        /// <param name="movedBehind">是否移动到了部队身后</param>
        public FightGrid FindNextCell(short bodySize,DirectionGuideSchemeType schemeType, FightGrid from, FightGrid previous, FightGrid target, out bool movedBehind,out AI_FightUnit enemyUnit,out AI_FightUnit allyUnit)//地图寻找下一个前进到的位置
        {
            enemyUnit = null;
            allyUnit = null;
            movedBehind = false;
            // Flags come from the mover's unit. With no unit, the own flag is None and the enemy
            // flag is whatever GetOpponentFlag returns for None.
            ArmyFlag ownFlag = from.Unit == null ? ArmyFlag.None : from.Unit.Flag;
            ArmyFlag enemyFlag = AIExtension.GetOpponentFlag(from.Unit == null ? ArmyFlag.None : ownFlag);

            // Angles near a full turn are shifted below zero so they match guides around zero. One
            // of the guide's three ordered direction lists is then chosen by whether the angle
            // equals (within 0.0001), exceeds or is below the guide's radian.
            float angle = AIExtension.GetAngle(target.X - from.X, target.Z - from.Z);
            if (angle >= 6.021385919)
                angle = -(float)(6.283185307179586 - angle);
            DirectionGuideScheme scheme = MonoEX.Singleton<DirectionGuideSchemeManage>.Single.GetScheme(schemeType);
            DirectionGuide guide = scheme.GetGuide(angle);
            byte[] guideGrids = null;
            if (Math.Abs(guide.radian - angle) < 0.0001)
                guideGrids = guide.GuideGrids_eq;
            else if (angle > guide.radian)
                guideGrids = guide.GuideGrids_gt;
            else
                guideGrids = guide.GuideGrids_ls;
            int column = from.Column;
            int row = from.Row;
            // Directions are tried in guide order, and the first one that passes wins.
            for (int count = guideGrids.Length,index=0; index < count; ++index)
            {
                int direction = guideGrids[index];
                FightGrid next = null;
                // A unit with a body size moves only in touching directions 3 to 8. Every cell its
                // body would cover, taken from the move offsets for its size, row parity and
                // direction, must pass CheckCell, and the unit then moves to the center's neighbor
                // in that direction.
                if (bodySize > 0)
                {
                    if (direction < 3 || direction > 8)
                        continue;
                    // 1 - row % 2 is 1 for even rows and 0 for odd rows.
                    DamoxingYindaoInfo.Offset[] offsets = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetMoveGuideOffset(bodySize, 1 - row % 2, direction);
                    int offsetCount = offsets.Length;
                    bool passable = true;
                    for (int offsetIndex = 0; offsetIndex < offsetCount; ++offsetIndex)
                    {
                        FightGrid bodyCell = GetCell(column + offsets[offsetIndex].offsetX, row + offsets[offsetIndex].offsetZ);
                        FightGrid checkedCell = CheckCell(from, bodyCell, previous, ref movedBehind, direction, ownFlag, enemyFlag, ref enemyUnit, ref allyUnit);
                        if (checkedCell == null)
                        {
                            passable = false;
                            break;
                        }
                    }
                    if (passable)
                    {
                        // GetNeighbor can still return null here when the center's neighbor is off
                        // the map, and the next direction is then tried.
                        next = GetNeighbor(column, row, direction);
                    }
                }
                else
                {
                    FightGrid neighbor = GetNeighbor(column, row, direction);
                    next = CheckCell(from, neighbor, previous, ref movedBehind, direction, ownFlag, enemyFlag, ref enemyUnit, ref allyUnit);
                }
                if (next != null)
                {
                    // This replaces whatever CheckCell wrote into movedBehind: the value is true
                    // only when the first guide direction was not the one taken. For example, if
                    // index 0 fails and index 1 passes, it ends true.
                    movedBehind = index != 0;
                    return next;
                }
            }
            // No direction passed. enemyUnit and allyUnit hold the blockers CheckCell recorded
            // last.
            movedBehind = true;
            return null;
        }
        /// <summary>
        /// Runs the same search as FindNextCell, but a recorded ally with no recorded enemy ends
        /// the search with null, so the mover halts behind its own soldiers instead of routing
        /// around them.
        /// </summary>
        public FightGrid FindNextCellStopAtAlly(short bodySize,DirectionGuideSchemeType schemeType, FightGrid from, FightGrid previous, FightGrid target, out bool movedBehind,out AI_FightUnit enemyUnit,out AI_FightUnit allyUnit)//地图寻找下一个前进到的位置
        {
            ArmyFlag ownFlag = from.Unit == null ? ArmyFlag.None : from.Unit.Flag;
            ArmyFlag enemyFlag = AIExtension.GetOpponentFlag(from.Unit == null ? ArmyFlag.None : ownFlag);

            enemyUnit = null;
            allyUnit = null;
            movedBehind = false;
            float angle = AIExtension.GetAngle(target.X - from.X, target.Z - from.Z);
            if (angle >= 6.021385919)
                angle = -(float)(6.283185307179586 - angle);
            DirectionGuideScheme scheme = MonoEX.Singleton<DirectionGuideSchemeManage>.Single.GetScheme(schemeType);
            DirectionGuide guide = scheme.GetGuide(angle);
            byte[] guideGrids = null;
            if (Math.Abs(guide.radian - angle) < 0.0001)
                guideGrids = guide.GuideGrids_eq;
            else if (angle > guide.radian)
                guideGrids = guide.GuideGrids_gt;
            else
                guideGrids = guide.GuideGrids_ls;
            int column = from.Column;
            int row = from.Row;
            for (int count = guideGrids.Length,index=0; index < count; ++index)
            {
                int direction = guideGrids[index];
                FightGrid next = null;
                if (bodySize > 0)
                {
                    if (direction < 3 || direction > 8)
                        continue;
                    DamoxingYindaoInfo.Offset[] offsets = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetMoveGuideOffset(bodySize, 1 - row % 2, direction);
                    int offsetCount = offsets.Length;
                    bool passable = true;
                    for (int offsetIndex = 0; offsetIndex < offsetCount; ++offsetIndex)
                    {
                        FightGrid bodyCell = GetCell(column + offsets[offsetIndex].offsetX, row + offsets[offsetIndex].offsetZ);
                        FightGrid checkedCell = CheckCell(from, bodyCell, previous, ref movedBehind, direction, ownFlag, enemyFlag, ref enemyUnit, ref allyUnit);
                        if (checkedCell == null)
                        {
                            passable = false;
                            break;
                        }
                    }
                    if (passable)
                    {
                        next = GetNeighbor(column, row, direction);
                    }
                }
                else
                {
                    FightGrid neighbor = GetNeighbor(column, row, direction);
                    next = CheckCell(from, neighbor, previous, ref movedBehind, direction, ownFlag, enemyFlag, ref enemyUnit, ref allyUnit);
                }
                // This check runs right after the cell test, so it returns null even when this
                // direction passed. For a body, the stop is cancelled if the ally's body area,
                // measured with the mover's bodySize, holds any non-Soldiers unit other than the
                // mover.
                if (allyUnit != null && enemyUnit == null)
                {
                    bool stop;
                    if (bodySize > 0) {
                        stop = true;
                        List<AI_FightUnit> units = this.GetUnitsInBody(allyUnit.OwnerGrid, bodySize);
                        for (int unitIndex = 0; unitIndex < units.Count; ++unitIndex)
                        {
                            if (units[unitIndex].UnitType != UnitType.Soldiers) {
                                if (units[unitIndex] != from.Unit) {
                                    stop = false;
                                }
                            }
                        }
                    }
                    else {
                        stop = true;
                    }
                    if (stop)
                    {
                        movedBehind = index != 0;
                        return null;
                    }
                }
                if (next != null)
                {
                    movedBehind = index != 0;
                    return next;
                }
            }
            movedBehind = true;
            return null;
        }
        /**
         * @prama 剑阵大小
         **/
        public List<AI_FightUnit> GetUnitsInBody(FightGrid center,short bodySize)
        {
            List<AI_FightUnit> units = PrivaLix.Create<List<AI_FightUnit>>(new List<AI_FightUnit>());
            int evenRow = 1 - center.Row % 2;
            for (int size = bodySize; size >= 0; --size)
            {
                DamoxingYindaoInfo.Offset[] offsets = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(size, evenRow);
                for (int count = offsets.Length,index=0; index < count; ++index)
                {
                    DamoxingYindaoInfo.Offset offset= offsets[index];
                    FightGrid cell = GetCell(center.Column + offset.offsetX, center.Row + offset.offsetZ);
                    if (cell == null || cell.Unit == null)
                        continue;
                    units.Add(cell.Unit);
                }
            }
            return units;
        }
        /// <summary>
        /// Uses the same walk as GetUnitsInBody but keeps every on-map cell, whether or not it
        /// holds a unit.
        /// </summary>
        public List<FightGrid> GetCellsInBody(FightGrid center, short bodySize)
        {
            List<FightGrid> cells = PrivaLix.Create<List<FightGrid>>(new List<FightGrid>());
            int evenRow = 1 - center.Row % 2;
            for (int size = bodySize; size >= 0; --size)
            {
                DamoxingYindaoInfo.Offset[] offsets = MonoEX.Singleton<SData_DamoxingYindao>.Single.GetBody(size, evenRow);
                for (int count = offsets.Length, index = 0; index < count; ++index)
                {
                    DamoxingYindaoInfo.Offset offset = offsets[index];
                    FightGrid cell = GetCell(center.Column + offset.offsetX, center.Row + offset.offsetZ);
                    if (cell == null)
                        continue;
                    cells.Add(cell);
                }
            }
            return cells;
        }
        /// <summary>
        /// Returns null if the cell is off the map, is the previous cell, or has IsOccupied set. The
        /// blocked flag is the caller's movedBehind. An ally or enemy is recorded on the first hit;
        /// later hits replace it only for directions 3 to 8.
        /// </summary>
        FightGrid CheckCell(FightGrid from,FightGrid cell,FightGrid previous, ref bool blocked,int direction,ArmyFlag ownFlag,ArmyFlag enemyFlag,ref AI_FightUnit enemyUnit,ref AI_FightUnit allyUnit)
        {
            // Pathway cells are looked up around from, not around cell.
            int column = from.Column;
            int row = from.Row;
            // The object casts force a reference comparison with previous, so a step straight back
            // onto previous is refused.
            if (cell == null || (object)cell == (object)previous)
                return null;
            // An occupied cell always fails. Its live unit is recorded as ally only if it has the
            // own flag and is Soldiers, or as enemy if it has the enemy flag. Dead units block but
            // are not recorded. IsOccupied is expected to imply a non-null Unit.
            if (cell.IsOccupied)
            {
                blocked = true;
                if (!cell.Unit.IsDead)
                {
                    if (cell.Unit.Flag == ownFlag && cell.Unit.UnitType == UnitType.Soldiers)
                    {
                        if (allyUnit == null || (direction < 9 && direction > 2))
                        {
                            allyUnit = cell.Unit;
                        }
                    }
                    if (cell.Unit.Flag == enemyFlag)
                    {
                        if (enemyUnit == null || (direction < 9 && direction > 2))
                        {
                            enemyUnit = cell.Unit;
                        }
                    }
                }
                return null;
            }
            // When the direction has pathway entries, at least one of those neighbors of from must
            // be on the map, free and not previous. The scan stops at the first such way or once
            // an enemy is recorded, and it records blockers the same way as above.
            DirectionGuideSchemeManage.pathwaysInfo pathways = MonoEX.Singleton<DirectionGuideSchemeManage>.Single.GetPathwaysInfo(direction);
            if (pathways != null)
            {
                bool hasWay = false;
                for (int count = pathways.ways.Length,index=0; index < count; ++index)
                {
                    FightGrid wayCell = GetNeighbor(column, row, pathways.ways[index]);
                    if (wayCell != null)
                    {
                        if (!wayCell.IsOccupied && (object)wayCell != (object)previous)
                        {
                            hasWay = true;
                            break;
                        }
                        else
                        {
                            if (wayCell.IsOccupied)
                            {
                                blocked = true;
                                if (!wayCell.Unit.IsDead)
                                {
                                    if (wayCell.Unit.Flag == ownFlag && wayCell.Unit.UnitType == UnitType.Soldiers)
                                    {
                                        if (allyUnit == null || (direction < 9 && direction > 2))
                                        {
                                            allyUnit = wayCell.Unit;
                                        }
                                    }
                                    if (wayCell.Unit.Flag == enemyFlag)
                                    {
                                        if (enemyUnit == null || (direction < 9 && direction > 2))
                                        {
                                            enemyUnit = wayCell.Unit;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (!hasWay)
                {
                    return null;
                }
            }
            
            if (IsBlocked(cell) && IsBlocked(from) == false)
            {
                return null;
            }
            return cell;
        }

        public bool IsBlocked(FightGrid cell) { return false; }//不可移动区域
    }
}
