namespace MelneLor
{
    /// <summary>
    /// The battle grid: BaseMap holds the grid itself, and the methods here hand on to it.
    /// </summary>
    public class TEEAF : BaseMap
    {
        /// <summary>
        /// World distance between two columns (x): one cell forward.
        /// </summary>
        public static float PA39F { get { return ColumnSpacing; } }

        /// <summary>
        /// World distance between two rows (z): half a step sideways.
        /// </summary>
        public static float PD3DC { get { return RowSpacing; } }

        public static MapDataInfo F9931 { get { return MapInfo; } }

        public FightGrid[,] F7FBE { get { return Cells; } }

        public int FC6C5 { get { return ColumnCount; } }

        public int F3B60 { get { return RowCount; } }

        public FightGrid M1772(int column, int row) { return GetCell(column, row); }

        public FightGrid MD331(int column, int row, int direction) { return GetNeighbor(column, row, direction); }

        public int M178F(float x, float z) { return DirectionFromVector(x, z); }

        public bool M476E(FightGrid cell) { return cell == null || IsBlocked(cell); }

        public FightGrid M7560(int column, int row, AIDirection direction) { return GetCellInDirection(column, row, direction); }

        public void M5E79(float x, float z, out int column, out int row) { WorldToGrid(x, z, out column, out row); }

        public FightGrid MC5(short bodySize, DirectionGuideSchemeType schemeType, FightGrid from, FightGrid previous, FightGrid target, out bool movedBehind, out AI_FightUnit enemyUnit, out AI_FightUnit allyUnit)
        {
            return FindNextCell(bodySize, schemeType, from, previous, target, out movedBehind, out enemyUnit, out allyUnit);
        }
    }
}
