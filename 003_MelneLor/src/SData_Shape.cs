/*
 * Builds the Shape table in its constructor from the "Shape" sheet of the "bsv" packet. Each
 * ShapeInfo looks up its own columns by name for every row, so no column indices are recorded
 * first.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The Shape table, keyed by ID (null for an unknown id).
/// </summary>
public class SData_Shape : MonoEX.Singleton<SData_Shape>
{
    Dictionary<int, ShapeInfo> Data = PrivaLix.Create<Dictionary<int, ShapeInfo>>(new Dictionary<int, ShapeInfo>());

    public SData_Shape()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "Shape");
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    ShapeInfo data = PrivaLix.Create<ShapeInfo>(new ShapeInfo(reader, nRow));
                    // The first row for an ID wins; later duplicates are logged and skipped.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("Shape 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            // Loading stops at the first exception, which is logged; earlier rows remain.
            CLog.LogError("装载 Shape 错误" + e);
        }
    }

    /// <summary>
    /// Returns the same instance as Single.
    /// </summary>
    public static SData_Shape LuaSingle
    {
        get
        {
            return Single;
        }
    }

    public ShapeInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }
}
