/// <summary>
/// One row of the Hook table, keyed by the monster's first spell id. Nothing reads more of it than
/// its ID.
/// </summary>
public class HookInfo
{
    public readonly int ID;

    public HookInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(reader.ColumnName2Index("ID"), row);
    }
}
