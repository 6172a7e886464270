/*
 * Reads single-valued map settings from the MapConstantData table in the bsv packet and exposes
 * them next to two fixed grid bounds. Each row overwrites both fields, so the last row wins; a
 * load failure is only logged and leaves the fields at 0.
 */
using System;
using System.Text;

public class SData_MapConstantData : MonoEX.Singleton<SData_MapConstantData>
{
    public readonly float TerrainCellBianchang;
    // for camera
    public readonly float Camera_ZhuanshenTime;

    public const short MaxRow = 80;
    public const short MaxColumn = 108;

    public SData_MapConstantData()
    {
        try
        {
            using (ITabReader ie = TabReaderManage.Single.CreateInstance())
            {
                ie.Load("bsv", "MapConstantData");


                short arg0 = ie.ColumnName2Index("terrain_cell_bianchang");
                short arg1 = ie.ColumnName2Index("Camera_ZhuanshenTime");

                int c = ie.GetRowCount();
                for (int i = 0; i < c; ++i)
                {
                    // Stored values are scaled down: 25 becomes 2.5 here, and 500 becomes 0.5 on
                    // the next line.
                    TerrainCellBianchang = ie.GetI16(arg0, i) / 10.0f;
                    Camera_ZhuanshenTime = ie.GetI16(arg1, i) / 1000.0f;
                }
            }
        }
        catch (Exception ero)
        {
            CLog.LogError("装载 MapConstantData 错误");
        }
    }

    /// <summary>
    /// Concatenates the four values in this order with no separators between them.
    /// </summary>
    public StringBuilder getMd5Str()
    {
        var Clea = new StringBuilder();
        Clea.Append(TerrainCellBianchang);
        Clea.Append(Camera_ZhuanshenTime);

        Clea.Append(MaxRow);
        Clea.Append(MaxColumn);

        return Clea;
    }
}
