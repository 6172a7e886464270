using MelneLor;

/// <summary>
/// The battlefield's grid under the name AI_Battlefield and ArmyFunc use.
/// </summary>
public class GridMap : BaseMap
{
    /// <summary>
    /// Width of one cell along x, in world units.
    /// </summary>
    public float OneGridWidth { get { return ColumnSpacing; } }

    /// <summary>
    /// Null when the cell is off the map.
    /// </summary>
    public FightGrid Get(int column, int row) { return GetCell(column, row); }

    public FightGrid GetItemReal(int column, int row) { return GetCell(column, row); }

    /// <summary>
    /// Empties every cell for the next fight; the cells themselves are kept.
    /// </summary>
    public void Reset() { ClearUnits(); }
}
