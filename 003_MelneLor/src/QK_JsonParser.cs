/*
 * Recursive-descent reader that fills a map or array node from a range of a char buffer. Parse
 * sets the range and cursor, then ReadItems and ReadValue call each other for nested containers,
 * with ReadString, SkipSpace and Take as the low-level steps. All of them advance one shared
 * cursor, m_Pos, and return false at the first thing they cannot read, so GetErrorInfo reports the
 * spot where the last Parse stopped.
 */
using System.Text;

/// <summary>
/// Reads JSON text into a map or an array. Array elements may be written "key":value (see
/// QK_JsonValue_Array); numbers, true, false and null are kept as string leaves.
/// On failure GetErrorInfo gives the 1-based line and column where reading stopped.
/// </summary>
public class QK_JsonParser
{
    /// <summary>
    /// These hold the buffer, the range and the cursor of the current Parse; m_End is exclusive.
    /// </summary>
    private char[] m_Buf;
    private int m_Start;
    private int m_End;
    private int m_Pos;

    public bool Parse(QK_JsonMultipleValue target, char[] codeBuf, int startIndex, int bufLen, bool is_addmode)
    {
        m_Buf = codeBuf;
        m_Start = m_Pos = startIndex;
        m_End = startIndex + bufLen;
        // Without add mode the target is emptied first. With it, new items join the existing ones,
        // and in a map a repeated key replaces the old value. Items read before a failure stay in
        // the target.
        if (!is_addmode) target.Clear();

        SkipSpace();
        char open = target is QK_JsonValue_Map ? '{' : '[';
        if (!Take(open)) return false;
        if (!ReadItems(target, open == '{' ? '}' : ']')) return false;
        SkipSpace();
        // Text other than whitespace after the closing bracket makes the result false, even though
        // the target has been filled.
        return m_Pos == m_End;
    }

    public void GetErrorInfo(out int out_errline, out int out_errcolumn)
    {
        out_errline = 1;
        out_errcolumn = 1;
        for (int i = m_Start; i < m_Pos && i < m_End; i++)
        {
            if (m_Buf[i] == '\n') { out_errline++; out_errcolumn = 1; }
            else out_errcolumn++;
        }
    }

    private bool ReadItems(QK_JsonMultipleValue target, char close)
    {
        bool isMap = close == '}';
        SkipSpace();
        // An empty container such as [] or {} ends here. After a comma another item is required,
        // so [1,] fails.
        if (Take(close)) return true;
        while (true)
        {
            string key = string.Empty;
            QK_JsonValue value;
            SkipSpace();
            if (isMap)
            {
                if (!ReadString(out key)) return false;
                SkipSpace();
                if (!Take(':')) return false;
                if (!ReadValue(out value)) return false;
            }
            else
            {
                if (!ReadValue(out value)) return false;
                SkipSpace();
                QK_JsonValue_Str named = value as QK_JsonValue_Str;
                // In an array, a string value followed by ':' becomes the element's name, so
                // ["hp":5] stores key hp with value 5. A bare word works too, but null cannot be a
                // name, so [null:1] fails at the ':'.
                if (m_Pos < m_End && m_Buf[m_Pos] == ':' && named != null && (string)named != null)
                {
                    m_Pos++;
                    key = (string)named;
                    if (!ReadValue(out value)) return false;
                }
            }
            target.addValue(key, value);
            SkipSpace();
            if (Take(close)) return true;
            if (!Take(',')) return false;
        }
    }

    private bool ReadValue(out QK_JsonValue value)
    {
        value = null;
        SkipSpace();
        if (m_Pos >= m_End) return false;
        char c = m_Buf[m_Pos];
        if (c == '{' || c == '[')
        {
            m_Pos++;
            QK_JsonMultipleValue container = c == '{' ? (QK_JsonMultipleValue)new QK_JsonValue_Map() : new QK_JsonValue_Array();
            if (!ReadItems(container, c == '{' ? '}' : ']')) return false;
            value = container;
            return true;
        }
        if (c == '"')
        {
            string s;
            if (!ReadString(out s)) return false;
            value = new QK_JsonValue_Str(s);
            return true;
        }
        int begin = m_Pos;
        // Any run of letters, digits, '-', '+' and '.' is taken as one word without checking its
        // form, so 1e+5, true and abc all become string leaves. Only the word null becomes a null
        // leaf.
        while (m_Pos < m_End && (char.IsLetterOrDigit(m_Buf[m_Pos]) || m_Buf[m_Pos] == '-' || m_Buf[m_Pos] == '+' || m_Buf[m_Pos] == '.'))
            m_Pos++;
        if (m_Pos == begin) return false;
        string word = new string(m_Buf, begin, m_Pos - begin);
        value = new QK_JsonValue_Str(word == "null" ? null : word);
        return true;
    }

    private bool ReadString(out string s)
    {
        s = null;
        if (!Take('"')) return false;
        StringBuilder sb = new StringBuilder();
        while (m_Pos < m_End)
        {
            char c = m_Buf[m_Pos++];
            if (c == '"')
            {
                s = sb.ToString();
                return true;
            }
            if (c != '\\')
            {
                sb.Append(c);
                continue;
            }
            if (m_Pos >= m_End) return false;
            char e = m_Buf[m_Pos++];
            switch (e)
            {
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'u':
                    if (m_Pos + 4 > m_End) return false;
                    int code;
                    if (!int.TryParse(new string(m_Buf, m_Pos, 4), System.Globalization.NumberStyles.HexNumber, null, out code)) return false;
                    sb.Append((char)code);
                    m_Pos += 4;
                    break;
                // Any other escaped character is kept as itself, which is how a backslash before a
                // quote, a backslash or a slash yields that character.
                default: sb.Append(e); break;
            }
        }
        return false;
    }

    private void SkipSpace()
    {
        while (m_Pos < m_End && char.IsWhiteSpace(m_Buf[m_Pos])) m_Pos++;
    }

    private bool Take(char c)
    {
        if (m_Pos < m_End && m_Buf[m_Pos] == c)
        {
            m_Pos++;
            return true;
        }
        return false;
    }
}
