/*
 * Loads the AnimaTemplate table into a dictionary keyed by short ID when constructed. It then
 * serves lookups by ID and builds one string from every key and value. Column indices are filled
 * once before any row is read, so each row is built after they are set.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// AnimaTemplate
/// </summary>
public class SData_AnimaTemplate : MonoEX.Singleton<SData_AnimaTemplate>
{
    Dictionary<short, AnimaTemplateInfo> Data = PrivaLix.Create<Dictionary<short, AnimaTemplateInfo>>(new Dictionary<short, AnimaTemplateInfo>());

    // 构造器 传入路径 
    public SData_AnimaTemplate()
    {
        try
        {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance())
            {
                // 读取 tab 数据
                reader.Load("bsv", "AnimaTemplate");

                AnimaTemplateInfo.FillFieldIndex(reader);
                // 填充数据
                int nRowCount = reader.GetRowCount();

                for (int nRow = 0; nRow < nRowCount; nRow++)
                {
                    AnimaTemplateInfo data = PrivaLix.Create<AnimaTemplateInfo>(new AnimaTemplateInfo(reader, nRow));
                    // Dictionary.Add throws on a repeated ID; the outer catch then logs, and the
                    // rows after it are not loaded.
                    Data.Add(data.ID, data);
                }
            }
        }
        catch (Exception)
        {
            CLog.LogError("装载 AnimaTemplate 错误");
        }
    }

    public AnimaTemplateInfo Get(short id)
    {
        // A missing ID yields null rather than throwing.
        return Data.ContainsKey(id) ? Data[id] : null;
    }

    public StringBuilder getMd5Str()
    {
        StringBuilder sb = new StringBuilder();

        foreach (var v in Data)
        {
            sb.Append(v.Key);
            // The value object itself is appended, so its ToString text goes into the result.
            sb.Append(v.Value);
        }
        return sb;
    }
}
