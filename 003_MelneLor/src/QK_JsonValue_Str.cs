using System.IO;
using System.Text;

/// <summary>
/// String leaf of a QK JSON document. Numbers and true/false in parsed text are kept as their text;
/// a null value is written as null.
/// </summary>
public class QK_JsonValue_Str : QK_JsonValue
{
    private string m_Value;

    public QK_JsonValue_Str(string v)
    {
        m_Value = v;
    }

    public static explicit operator string(QK_JsonValue_Str v)
    {
        return v == null ? null : v.m_Value;
    }

    public override VTYPE GetValueType() { return VTYPE.Str; }

    public override QK_JsonValue Clone() { return new QK_JsonValue_Str(m_Value); }

    public override void WriteToBinary(BinaryWriter writer)
    {
        writer.Write(m_Value != null);
        if (m_Value != null) writer.Write(m_Value);
    }

    public override void FillWithBinary(BinaryReader reader)
    {
        m_Value = reader.ReadBoolean() ? reader.ReadString() : null;
    }

    internal override void WriteText(StringBuilder sb)
    {
        if (m_Value == null) sb.Append("null");
        else WriteQuoted(sb, m_Value);
    }
}
