/*
 * Holds one row of the AnimaTemplate table, with an ID, five named action strings and six more in
 * A. FillFieldIndex must run once per reader before any row is built: it resolves column names to
 * the static indices that the constructor reads. Columns A1 to A6 fill IA in order, so A[0] comes
 * from column A1.
 */
using System.Text;
/* 
表类（AnimaTemplate）
表用途：动作模版配置
表启用：1
Read工具生成，勿手动修改！
*/
public class AnimaTemplateInfo
{
    internal static short IID;
    internal static short IRun;
    internal static short IHuanhu;
    internal static short IWait;
    internal static short IYinchang;
    internal static short IDie;
    public readonly short ID;
    public readonly string Run;
    public readonly string Huanhu;
    public readonly string Wait;
    public readonly string Yinchang;
    public readonly string Die;
    public readonly string[] A =  new string[6];
    public AnimaTemplateInfo(ITabReader reader, int row)
    {
        ID = reader.GetI16(IID, row);
        Run = reader.GetS(IRun, row);
        Huanhu = reader.GetS(IHuanhu, row);
        Wait = reader.GetS(IWait, row);
        Yinchang = reader.GetS(IYinchang, row);
        Die = reader.GetS(IDie, row);
        // The fixed bound 6 matches the size of both A and IA. Changing one size without the other
        // breaks the loop or leaves entries empty.
        for (int d = 0; d < 6; d++)
        {
            A[d] = reader.GetS(IA[d], row);
        }
    }
    internal static short[] IA = new short[6];
    internal static void FillFieldIndex(ITabReader reader)
    {
        IID = reader.ColumnName2Index("ID");
        IRun = reader.ColumnName2Index("Run");
        IHuanhu = reader.ColumnName2Index("Huanhu");
        IWait = reader.ColumnName2Index("Wait");
        IYinchang = reader.ColumnName2Index("Yinchang");
        IDie = reader.ColumnName2Index("Die");
        for (int d = 0; d < IA.Length; d++)
        {
            IA[d] = reader.ColumnName2Index("A" + (d + 1).ToString());
        }
    }
    /// <summary>
    /// Appends the static column indices and then the row's values with no separators. The result
    /// is a plain concatenation, so distinct rows could produce the same text.
    /// </summary>
    public StringBuilder conStr()
    {
        StringBuilder dataBase = new StringBuilder();
        dataBase.Append(IID);
        dataBase.Append(IRun);
        dataBase.Append(IHuanhu);
        dataBase.Append(IWait);
        dataBase.Append(IYinchang);
        dataBase.Append(IDie);
        for (int d = 0; d < (IA != null ? IA.Length : 0); d++)
        {
            dataBase.Append(IA[d]);
        }
        dataBase.Append(ID);
        dataBase.Append(Run);
        dataBase.Append(Huanhu);
        dataBase.Append(Wait);
        dataBase.Append(Yinchang);
        dataBase.Append(Die);
        for (int d = 0; d < (A != null ? A.Length : 0); d++)
        {
            dataBase.Append(A[d]);
        }
        return dataBase;
    }
}
