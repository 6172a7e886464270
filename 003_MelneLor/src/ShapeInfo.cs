/// <summary>
/// One row of the Shape table: a monster's scope (bullet, attack, cancel) as a shape and its two
/// sizes, the same columns as a skill range's shape.
/// </summary>
public class ShapeInfo
{
    public readonly int ID;
    public readonly XingzhuangEnum Xingzhuang;
    public readonly short XingzhuangCanshu1;
    public readonly short XingzhuangCanshu2;

    public ShapeInfo(ITabReader reader, int row)
    {
        ID = reader.GetI32(reader.ColumnName2Index("ID"), row);
        Xingzhuang = (XingzhuangEnum)reader.GetI16(reader.ColumnName2Index("Xingzhuang"), row);
        XingzhuangCanshu1 = reader.GetI16(reader.ColumnName2Index("XingzhuangCanshu1"), row);
        XingzhuangCanshu2 = reader.GetI16(reader.ColumnName2Index("XingzhuangCanshu2"), row);
    }
}
