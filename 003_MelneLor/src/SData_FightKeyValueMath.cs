/*
 * Loads the "FightKeyValueMath" table once, when the singleton is built, into
 * FightKeyValueMathInfo records keyed by their ID. Get looks up a record by ID, and getMd5Str
 * concatenates every record into text for checking. FillFieldIndex must run on the reader before
 * any row record is constructed.
 */
using MonoEX;
using System;
using System.Collections.Generic;
using System.Text;

//属性运算读表数据类
public class SData_FightKeyValueMath : Singleton<SData_FightKeyValueMath> {
    /// <summary>
    /// Maps record ID to its row; filled only by the constructor.
    /// </summary>
    Dictionary<int, FightKeyValueMathInfo> Data = PrivaLix.Create<Dictionary<int, FightKeyValueMathInfo>>(new Dictionary<int, FightKeyValueMathInfo>());
    public SData_FightKeyValueMath() {
        try {
            using (ITabReader reader = TabReaderManage.Single.CreateInstance()) {
                reader.Load("bsv", "FightKeyValueMath");
                FightKeyValueMathInfo.FillFieldIndex(reader);
                int rowCount = reader.GetRowCount();
                for (int i = 0; i < rowCount; ++i) {
                    FightKeyValueMathInfo data = PrivaLix.Create<FightKeyValueMathInfo>(new FightKeyValueMathInfo(reader, i));
                    // Dictionary.Add throws on a duplicate ID, so the catch below logs it and no
                    // later rows are loaded.
                    this.Data.Add((int)data.ID, data);
                }
            }
        } catch (Exception) {
            CLog.LogError("装载 FightKeyValueMath 错误");

        }
    }
    public FightKeyValueMathInfo Get(int id) {
        // A missing ID returns null instead of throwing.
        if (this.Data.ContainsKey(id)) {
            return this.Data[id];
        }
        return null;
    }
    /// <summary>
    /// 将数据放下StringBuilder用于验证
    /// </summary>
    /// <returns></returns>
    public StringBuilder getMd5Str() {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, FightKeyValueMathInfo> item in this.Data) {
            // Each entry adds its key followed by the record's conStr() text, with no separator.
            sb.Append(item.Key);
            sb.Append(item.Value.conStr());
        }
        return sb;
    }
}
