/*
 * Loads the Vibration table into a private id-keyed dictionary of VibrationInfo when the singleton
 * is built. Get serves rows by id, and getMd5Str returns a concatenated key-plus-conStr string.
 */
using System;
using System.Collections.Generic;
using System.Text;
public class SData_Vibration : MonoEX.Singleton<SData_Vibration>
{

    private Dictionary<int, VibrationInfo> Data = PrivaLix.Create < Dictionary<int, VibrationInfo>  > ( new Dictionary<int, VibrationInfo>());
    public SData_Vibration()
    {
        try
        {
            using (ITabReader sr =  TabReaderManage.Single.CreateInstance())
            {
                sr.Load("bsv", "Vibration");
                VibrationInfo.FillFieldIndex(sr);
                int rowCount = sr.GetRowCount();

                for (int row = 0; row < rowCount; ++row)
                {
                    //	读数据
                    VibrationInfo vi = PrivaLix.Create<VibrationInfo>(new VibrationInfo(sr, row) );

                    // Duplicates are detected by Add throwing. The per-row catch logs the ID and
                    // loading continues, so IDs 4, 4 leave only the first row.
                    try
                    {
                        Data.Add(vi.ID, vi);
                    }
                    catch (System.Exception)
                    {
                        CLog.LogError(string.Format("Vibration重复的ID: {0}", vi.ID));
                    }
                    
                }
            }
        }
        catch (System.Exception)
        {
            // Reached only by failures outside the per-row catch, such as loading the table or
            // building a row; rows already added are kept.
            CLog.LogError("装载 Vibration 错误");
        }
    }

    public VibrationInfo Get(int id)
    {
        if (Data.ContainsKey(id) == false)
        {
            return null;
        }
        return Data[id];
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();

        foreach (KeyValuePair<int, VibrationInfo> item in Data)
        {
            sb.Append(item.Key);
            sb.Append(item.Value.conStr());
        }

        return sb;
    }
}
