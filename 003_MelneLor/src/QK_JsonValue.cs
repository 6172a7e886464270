using System.IO;
using System.Text;

/// <summary>
/// A node of a QK JSON document: a string leaf, a map or an array. ToString writes the node as JSON text,
/// which QK_JsonMultipleValue.Parse reads back.
/// </summary>
public abstract class QK_JsonValue : IQKBinary
{
    public enum VTYPE
    {
        Str,
        Map,
        Array,
    }

    public abstract VTYPE GetValueType();

    public abstract QK_JsonValue Clone();

    public abstract void WriteToBinary(BinaryWriter writer);

    public abstract void FillWithBinary(BinaryReader reader);

    internal abstract void WriteText(StringBuilder sb);

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        WriteText(sb);
        return sb.ToString();
    }

    /// <summary>
    /// A child is stored as its type byte followed by its own binary form.
    /// </summary>
    internal static void WriteChild(BinaryWriter writer, QK_JsonValue v)
    {
        writer.Write((byte)v.GetValueType());
        v.WriteToBinary(writer);
    }

    internal static QK_JsonValue ReadChild(BinaryReader reader)
    {
        QK_JsonValue v;
        switch ((VTYPE)reader.ReadByte())
        {
            case VTYPE.Map: v = new QK_JsonValue_Map(); break;
            case VTYPE.Array: v = new QK_JsonValue_Array(); break;
            default: v = new QK_JsonValue_Str(null); break;
        }
        v.FillWithBinary(reader);
        return v;
    }

    internal static void WriteQuoted(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }
}
