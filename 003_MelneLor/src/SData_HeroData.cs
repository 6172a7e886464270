/*
 * Loads the hero table in the constructor. A tab reader opens the "HeroData" sheet of the "bsv"
 * packet, HeroDataInfo records its column indices, and each row becomes a HeroDataInfo stored in
 * Data under its ID. GetHeroData and getMd5Str only read Data.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The HeroData table of player heroes, keyed by ID. GetHeroData gives null for an unknown id.
/// </summary>
public class SData_HeroData : MonoEX.Singleton<SData_HeroData>
{
    public Dictionary<int, HeroDataInfo> Data = PrivaLix.Create<Dictionary<int, HeroDataInfo>>(new Dictionary<int, HeroDataInfo>());

    public SData_HeroData()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                reader.Load("bsv", "HeroData");
                HeroDataInfo.FillFieldIndex(reader);
                int nRowCount = reader.GetRowCount();
                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    HeroDataInfo data = PrivaLix.Create<HeroDataInfo>(new HeroDataInfo(reader, nRow));
                    // The first row with a given ID is kept; later rows with that ID are logged
                    // and skipped.
                    if (Data.ContainsKey(data.ID))
                    {
                        CLog.LogError("HeroData 重复ID:" + data.ID);
                        continue;
                    }
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception e)
        {
            // Any exception ends the load early; rows added before it stay in Data.
            CLog.LogError("装载 HeroData 错误" + e);
        }
    }

    public HeroDataInfo GetHeroData(int id)
    {
        if (!Data.ContainsKey(id))
        {
            return null;
        }
        return Data[id];
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();
        foreach (var v in Data)
        {
            // Key and row text are appended back to back with no separator.
            sb.Append(v.Key);
            sb.Append(v.Value.conStr());
        }
        return sb;
    }
}
