/*
 * JSON object kept as a key list for order plus a dictionary for lookup; every member keeps the
 * two in step, and Count and enumeration follow the list. A key already present keeps its first
 * position, so adding a, b, then a again enumerates a, b, with the newer value for a. The binary
 * form matches the array's: an Int32 count, then each key and its child.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// JSON object. Keys keep the order they were first added in; adding an existing key replaces its value.
/// </summary>
public class QK_JsonValue_Map : QK_JsonMultipleValue
{
    private readonly List<string> m_Keys = new List<string>();
    private readonly Dictionary<string, QK_JsonValue> m_Values = new Dictionary<string, QK_JsonValue>();

    /// <summary>
    /// null when the key is absent.
    /// </summary>
    public QK_JsonValue this[string key]
    {
        get
        {
            QK_JsonValue v;
            // A null key makes the dictionary throw instead of returning null.
            return m_Values.TryGetValue(key, out v) ? v : null;
        }
    }

    /// <summary>
    /// null when the key is absent or its value is not a string.
    /// </summary>
    public string StrValue(string key)
    {
        return (string)(this[key] as QK_JsonValue_Str);
    }

    public override void addValue(string key, QK_JsonValue v)
    {
        if (!m_Values.ContainsKey(key)) m_Keys.Add(key);
        m_Values[key] = v;
    }

    public override void addStrValue(string key, string v)
    {
        addValue(key, new QK_JsonValue_Str(v));
    }

    public override void Clear()
    {
        m_Keys.Clear();
        m_Values.Clear();
    }

    public override int Count { get { return m_Keys.Count; } }

    public override IEnumerator<KeyValuePair<string, QK_JsonValue>> GetEnumerator()
    {
        // The pairs are produced lazily from m_Keys, so adding a new key while enumerating makes
        // the list's enumerator throw.
        foreach (string key in m_Keys)
            yield return new KeyValuePair<string, QK_JsonValue>(key, m_Values[key]);
    }

    public override VTYPE GetValueType() { return VTYPE.Map; }

    public override QK_JsonValue Clone()
    {
        QK_JsonValue_Map map = new QK_JsonValue_Map();
        // Values are cloned one by one, so the copy shares no nodes.
        foreach (string key in m_Keys) map.addValue(key, m_Values[key].Clone());
        return map;
    }

    public override void WriteToBinary(BinaryWriter writer)
    {
        writer.Write(m_Keys.Count);
        foreach (string key in m_Keys)
        {
            writer.Write(key);
            WriteChild(writer, m_Values[key]);
        }
    }

    public override void FillWithBinary(BinaryReader reader)
    {
        // Clearing comes first; a key repeated in the stream would keep its first position and its
        // last value.
        Clear();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            string key = reader.ReadString();
            addValue(key, ReadChild(reader));
        }
    }

    internal override void WriteText(StringBuilder sb)
    {
        sb.Append('{');
        for (int i = 0; i < m_Keys.Count; i++)
        {
            if (i > 0) sb.Append(',');
            WriteQuoted(sb, m_Keys[i]);
            sb.Append(':');
            m_Values[m_Keys[i]].WriteText(sb);
        }
        sb.Append('}');
    }
}
