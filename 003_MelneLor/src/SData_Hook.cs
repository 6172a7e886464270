/*
 * Builds the Hook table in its constructor from the "Hook" sheet of the "bsv" packet, storing one
 * HookInfo per row under its ID. Get only reads the dictionary afterwards.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The Hook table, keyed by ID (null for an unknown id).
/// </summary>
public class SData_Hook : MonoEX.Singleton<SData_Hook>
{
    Dictionary<int, HookInfo> Data = PrivaLix.Create<Dictionary<int, HookInfo>>(new Dictionary<int, HookInfo>());

    public SData_Hook()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "Hook");
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    HookInfo data = PrivaLix.Create<HookInfo>(new HookInfo(reader, nRow));
                    // A repeated ID keeps the first row; the repeat is logged and dropped.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("Hook 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            // A failure anywhere in loading is logged, and Data keeps the rows added so far.
            CLog.LogError("装载 Hook 错误" + e);
        }
    }

    /// <summary>
    /// Gives the same instance as Single.
    /// </summary>
    public static SData_Hook LuaSingle
    {
        get
        {
            return Single;
        }
    }

    public HookInfo Get(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }
}
