/*
 * Holds one row of a map configuration table: camera limits, free-camera ranges and speeds, and
 * the map's row and column counts. FillFieldIndex looks up each column name once and stores its
 * index in static fields shared by every instance. The constructor then reads one row through
 * those indices into readonly fields. So FillFieldIndex must run before any row is built, and
 * calling it again with a reader of another layout changes how later rows are read. The
 * constructor also rescales offsets and caps the map size, and conStr writes the indices and
 * values into one string.
 */
using System.Text;
using UnityEngine;
public class MapDataInfo
{
    // 静态索引
    internal static short IMapActualRow;

    /// <summary>
    /// Column indices used by the constructor; they stay 0, the C# default, until FillFieldIndex
    /// sets them, and every instance reads through the same values.
    /// </summary>
    internal static short IMapActualColumn;

    // 摄像机锁死参数
    internal static short ICamera_XOffsetMin;

    /// <summary>
    /// Indices of the locked-camera limit columns: the X, Y and Z offset bounds and the rotation
    /// bounds.
    /// </summary>
    internal static short ICamera_XOffsetMax;

    internal static short ICamera_YOffsetMin;

    internal static short ICamera_YOffsetMax;

    internal static short ICamera_ZOffsetMin;

    internal static short ICamera_ZOffsetMax;

    internal static short ICamera_RotationMin;

    internal static short ICamera_RotationMax;

    // 摄像机自由
    internal static short IFreeCamera_Scale;

    /// <summary>
    /// Indices of the free-camera columns, all read as floats; the Xmin, Xmax, Zmin and Zmax bounds
    /// are the only ones rescaled.
    /// </summary>
    internal static short IFreeCamera_Scale_End;

    internal static short ICameraY_Xuanzhuan_Start;

    internal static short ICameraY_Xuanzhuan_End;

    internal static short IFreeCamera_Scale_StopRange_Min;

    internal static short IFreeCamera_Scale_StopRange_Max;

    internal static short ICameraY_Xuanzhuan_StopRange_Min;

    internal static short ICameraY_Xuanzhuan_StopRange_Max;

    internal static short IFreeCamera_Scale_Speed;

    internal static short IFreeCameraXmin;

    internal static short IFreeCameraXmax;

    internal static short IFreeCameraZmin;

    internal static short IFreeCameraZmax;

    internal static short ICameraY_XuanzhuanMin;

    internal static short ICameraY_XuanzhuanMax;

    internal static short ICameraY_XuanzhuanSpeed;

    /// <summary>
    /// Index of the ID column, which is read as a 16-bit integer like MapActualRow and
    /// MapActualColumn.
    /// </summary>
    internal static short IID;


    // 属性

    public readonly short ID;

    /// <summary>
    /// These readonly values of one row are set only in the constructor, so an instance never
    /// changes after it is built.
    /// </summary>
    public readonly float FreeCamera_Scale;

    public readonly float FreeCamera_Scale_End;

    public readonly float CameraY_Xuanzhuan_Start;

    public readonly float CameraY_Xuanzhuan_End;

    public readonly float Camera_XOffsetMin;

    public readonly float Camera_XOffsetMax;

    public readonly float Camera_YOffsetMin;

    public readonly float Camera_YOffsetMax;

    public readonly float Camera_ZOffsetMin;

    public readonly float Camera_ZOffsetMax;

    public readonly float Camera_RotationMin;

    public readonly float Camera_RotationMax;

    public readonly short MapActualRow;

    public readonly short MapActualColumn;

    public readonly float FreeCamera_Scale_StopRange_Min;

    public readonly float FreeCamera_Scale_StopRange_Max;

    public readonly float CameraY_Xuanzhuan_StopRange_Min;

    public readonly float CameraY_Xuanzhuan_StopRange_Max;

    public readonly float FreeCamera_Scale_Speed;

    public readonly float FreeCameraXmin;

    public readonly float FreeCameraXmax;

    public readonly float FreeCameraZmin;

    public readonly float FreeCameraZmax;

    public readonly float CameraY_XuanzhuanMin;

    public readonly float CameraY_XuanzhuanMax;

    public readonly float CameraY_XuanzhuanSpeed;

    /// <summary>
    /// Reads every field from the given row through the static indices. Each read is independent of
    /// the others, so their order does not change the result.
    /// </summary>
    public MapDataInfo(ITabReader reader, int row)
    {
        FreeCamera_Scale = reader.GetF(IFreeCamera_Scale, row);
        FreeCamera_Scale_End = reader.GetF(IFreeCamera_Scale_End, row);
        CameraY_Xuanzhuan_Start = reader.GetF(ICameraY_Xuanzhuan_Start, row);
        CameraY_Xuanzhuan_End = reader.GetF(ICameraY_Xuanzhuan_End, row);
        FreeCamera_Scale_StopRange_Min = reader.GetF(IFreeCamera_Scale_StopRange_Min, row);
        FreeCamera_Scale_StopRange_Max = reader.GetF(IFreeCamera_Scale_StopRange_Max, row);
        CameraY_Xuanzhuan_StopRange_Min = reader.GetF(ICameraY_Xuanzhuan_StopRange_Min, row);
        CameraY_Xuanzhuan_StopRange_Max = reader.GetF(ICameraY_Xuanzhuan_StopRange_Max, row);
        Camera_RotationMin = reader.GetF(ICamera_RotationMin, row);
        Camera_RotationMax = reader.GetF(ICamera_RotationMax, row);
        // Only the six camera offset bounds here and the four free-camera X and Z bounds below are
        // divided by 10, so a stored 35 becomes 3.5; rotation, scale, speed and range values are
        // kept as read.
        Camera_XOffsetMin = reader.GetF(ICamera_XOffsetMin, row) / 10;
        Camera_XOffsetMax = reader.GetF(ICamera_XOffsetMax, row) / 10;
        Camera_YOffsetMin = reader.GetF(ICamera_YOffsetMin, row) / 10;
        Camera_YOffsetMax = reader.GetF(ICamera_YOffsetMax, row) / 10;
        Camera_ZOffsetMin = reader.GetF(ICamera_ZOffsetMin, row) / 10;
        Camera_ZOffsetMax = reader.GetF(ICamera_ZOffsetMax, row) / 10;
        MapActualRow = reader.GetI16(IMapActualRow, row);
        MapActualColumn = reader.GetI16(IMapActualColumn, row);
        // The size is capped from above only: 95 rows become 80 and 120 columns become 108, while
        // smaller or negative values pass through unchanged.
        if(MapActualRow > 80)//限制最大的地图行列
        {
            MapActualRow = 80;
        }
        if(MapActualColumn > 108)
        {
            MapActualColumn = 108;
        }
        // The speed is read unscaled, unlike the four free-camera bounds that follow.
        FreeCamera_Scale_Speed = reader.GetF(IFreeCamera_Scale_Speed,row);
        FreeCameraXmin = reader.GetF(IFreeCameraXmin,row) / 10;
        FreeCameraXmax = reader.GetF(IFreeCameraXmax,row) / 10;
        FreeCameraZmin = reader.GetF(IFreeCameraZmin,row) / 10;
        FreeCameraZmax = reader.GetF(IFreeCameraZmax,row) / 10;
        CameraY_XuanzhuanMin = reader.GetF(ICameraY_XuanzhuanMin,row);
        CameraY_XuanzhuanMax = reader.GetF(ICameraY_XuanzhuanMax,row);
        CameraY_XuanzhuanSpeed = reader.GetF(ICameraY_XuanzhuanSpeed,row);

        // ID is read with the same GetI16 call as the map size, but it has no cap.
        ID = reader.GetI16(IID, row);
    }

    /// <summary>
    /// Passes each column header through ColumnName2Index and stores the result in the static field
    /// that the constructor reads for that column.
    /// </summary>
    internal static void FillFieldIndex(ITabReader reader)
    {
        IMapActualRow = reader.ColumnName2Index("MapActualRow");
        IMapActualColumn = reader.ColumnName2Index("MapActualColumn");

        ICamera_XOffsetMin = reader.ColumnName2Index("Camera_XOffsetMin");
        ICamera_XOffsetMax = reader.ColumnName2Index("Camera_XOffsetMax");
        ICamera_YOffsetMin = reader.ColumnName2Index("Camera_YOffsetMin");
        ICamera_YOffsetMax = reader.ColumnName2Index("Camera_YOffsetMax");
        ICamera_ZOffsetMin = reader.ColumnName2Index("Camera_ZOffsetMin");
        ICamera_ZOffsetMax = reader.ColumnName2Index("Camera_ZOffsetMax");
        ICamera_RotationMin = reader.ColumnName2Index("Camera_RotationMin");
        ICamera_RotationMax = reader.ColumnName2Index("Camera_RotationMax");

        IFreeCamera_Scale = reader.ColumnName2Index("FreeCamera_Scale");
        IFreeCamera_Scale_End = reader.ColumnName2Index("FreeCamera_Scale_End");
        ICameraY_Xuanzhuan_Start = reader.ColumnName2Index("CameraY_Xuanzhuan_Start");
        ICameraY_Xuanzhuan_End = reader.ColumnName2Index("CameraY_Xuanzhuan_End");

        IFreeCamera_Scale_StopRange_Min = reader.ColumnName2Index("FreeCamera_Scale_StopRange_Min");
        IFreeCamera_Scale_StopRange_Max = reader.ColumnName2Index("FreeCamera_Scale_StopRange_Max");
        ICameraY_Xuanzhuan_StopRange_Min = reader.ColumnName2Index("CameraY_Xuanzhuan_StopRange_Min");
        ICameraY_Xuanzhuan_StopRange_Max = reader.ColumnName2Index("CameraY_Xuanzhuan_StopRange_Max");

        IFreeCamera_Scale_Speed = reader.ColumnName2Index("FreeCamera_Scale_Speed");
        IFreeCameraXmin = reader.ColumnName2Index("FreeCameraXmin");
        IFreeCameraXmax = reader.ColumnName2Index("FreeCameraXmax");
        IFreeCameraZmin = reader.ColumnName2Index("FreeCameraZmin");
        IFreeCameraZmax = reader.ColumnName2Index("FreeCameraZmax");
        ICameraY_XuanzhuanMin = reader.ColumnName2Index("CameraY_XuanzhuanMin");
        ICameraY_XuanzhuanMax = reader.ColumnName2Index("CameraY_XuanzhuanMax");
        ICameraY_XuanzhuanSpeed = reader.ColumnName2Index("CameraY_XuanzhuanSpeed");
        IID = reader.ColumnName2Index("ID");
    }
    /// <summary>
    /// Builds one string from all static indices followed by this row's values, in the order shown,
    /// with no separator between items. Adjacent numbers run together, so indices 3 and 12 appear
    /// as 312 and the text cannot be split back into fields.
    /// </summary>
    public StringBuilder conStr()
    {
        var sb = new StringBuilder();
        sb.Append(MapDataInfo.IMapActualRow);
        sb.Append(MapDataInfo.IMapActualColumn);
        sb.Append(MapDataInfo.ICamera_XOffsetMin);
        sb.Append(MapDataInfo.ICamera_XOffsetMax);
        sb.Append(MapDataInfo.ICamera_YOffsetMin);
        sb.Append(MapDataInfo.ICamera_YOffsetMax);
        sb.Append(MapDataInfo.ICamera_ZOffsetMin);
        sb.Append(MapDataInfo.ICamera_ZOffsetMax);
        sb.Append(MapDataInfo.ICamera_RotationMin);
        sb.Append(MapDataInfo.ICamera_RotationMax);
        sb.Append(MapDataInfo.IFreeCamera_Scale);
        sb.Append(MapDataInfo.IFreeCamera_Scale_End);
        sb.Append(MapDataInfo.ICameraY_Xuanzhuan_Start);
        sb.Append(MapDataInfo.ICameraY_Xuanzhuan_End);
        sb.Append(MapDataInfo.IFreeCamera_Scale_StopRange_Min);
        sb.Append(MapDataInfo.IFreeCamera_Scale_StopRange_Max);
        sb.Append(MapDataInfo.ICameraY_Xuanzhuan_StopRange_Min);
        sb.Append(MapDataInfo.ICameraY_Xuanzhuan_StopRange_Max);
        sb.Append(MapDataInfo.IFreeCamera_Scale_Speed);
        sb.Append(MapDataInfo.IFreeCameraXmin);
        sb.Append(MapDataInfo.IFreeCameraXmax);
        sb.Append(MapDataInfo.IFreeCameraZmin);
        sb.Append(MapDataInfo.IFreeCameraZmax);
        sb.Append(MapDataInfo.ICameraY_XuanzhuanMin);
        sb.Append(MapDataInfo.ICameraY_XuanzhuanMax);
        sb.Append(MapDataInfo.ICameraY_XuanzhuanSpeed);
        sb.Append(MapDataInfo.IID);

        // Instance values start here; the floats go through StringBuilder.Append(float), which
        // formats them with the current culture.
        sb.Append(ID);
        sb.Append(FreeCamera_Scale);
        sb.Append(FreeCamera_Scale_End);
        sb.Append(CameraY_Xuanzhuan_Start);
        sb.Append(CameraY_Xuanzhuan_End);
        sb.Append(Camera_XOffsetMin);
        sb.Append(Camera_XOffsetMax);
        sb.Append(Camera_YOffsetMin);
        sb.Append(Camera_YOffsetMax);
        sb.Append(Camera_ZOffsetMin);
        sb.Append(Camera_ZOffsetMax);
        sb.Append(Camera_RotationMin);
        sb.Append(Camera_RotationMax);
        sb.Append(MapActualRow);
        sb.Append(MapActualColumn);
        sb.Append(FreeCamera_Scale_StopRange_Min);
        sb.Append(FreeCamera_Scale_StopRange_Max);
        sb.Append(CameraY_Xuanzhuan_StopRange_Min);
        sb.Append(CameraY_Xuanzhuan_StopRange_Max);
        sb.Append(FreeCamera_Scale_Speed);
        sb.Append(FreeCameraXmin);
        sb.Append(FreeCameraXmax);
        sb.Append(FreeCameraZmin);
        sb.Append(FreeCameraZmax);
        sb.Append(CameraY_XuanzhuanMin);
        sb.Append(CameraY_XuanzhuanMax);
        sb.Append(CameraY_XuanzhuanSpeed);

        return sb;
    }
}
