/*
 * Ordered list of optionally named elements. Unlike the map, it keeps duplicate and empty names
 * and never replaces an element. The binary form is an Int32 count followed, for each element, by
 * its name and the child written by WriteChild, which FillWithBinary reads back in the same order.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// JSON array whose elements may carry a name. An element with a non-empty key is written "key":value
/// inside the brackets, one with an empty key as a plain value.
/// </summary>
public class QK_JsonValue_Array : QK_JsonMultipleValue
{
    private readonly List<KeyValuePair<string, QK_JsonValue>> m_Items = new List<KeyValuePair<string, QK_JsonValue>>();

    public override void addValue(string key, QK_JsonValue v)
    {
        m_Items.Add(new KeyValuePair<string, QK_JsonValue>(key, v));
    }

    public override void addStrValue(string key, string v)
    {
        addValue(key, new QK_JsonValue_Str(v));
    }

    public void RemoveAt(int index)
    {
        m_Items.RemoveAt(index);
    }

    public override void Clear()
    {
        m_Items.Clear();
    }

    public override int Count { get { return m_Items.Count; } }

    /// <summary>
    /// ToArray copies the list, so changing the returned array leaves the elements here unchanged.
    /// </summary>
    public KeyValuePair<string, QK_JsonValue>[] DebugView { get { return m_Items.ToArray(); } }

    public override IEnumerator<KeyValuePair<string, QK_JsonValue>> GetEnumerator()
    {
        return m_Items.GetEnumerator();
    }

    public override VTYPE GetValueType() { return VTYPE.Array; }

    public override QK_JsonValue Clone()
    {
        QK_JsonValue_Array arr = new QK_JsonValue_Array();
        // Each value is cloned, so the copy shares no nodes with the original.
        foreach (KeyValuePair<string, QK_JsonValue> item in m_Items) arr.addValue(item.Key, item.Value.Clone());
        return arr;
    }

    public override void WriteToBinary(BinaryWriter writer)
    {
        writer.Write(m_Items.Count);
        foreach (KeyValuePair<string, QK_JsonValue> item in m_Items)
        {
            // A null name is stored as empty, so after a binary round trip it reads back as empty;
            // WriteText already treats the two alike.
            writer.Write(item.Key ?? string.Empty);
            WriteChild(writer, item.Value);
        }
    }

    public override void FillWithBinary(BinaryReader reader)
    {
        // Clearing first means a reused node holds only what was read.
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
        sb.Append('[');
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (i > 0) sb.Append(',');
            if (!string.IsNullOrEmpty(m_Items[i].Key))
            {
                WriteQuoted(sb, m_Items[i].Key);
                sb.Append(':');
            }
            m_Items[i].Value.WriteText(sb);
        }
        sb.Append(']');
    }
}
