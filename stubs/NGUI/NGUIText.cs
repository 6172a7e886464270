// Stand-in for NGUI's NGUIText: text measuring with the settings a label last set (UILabel.UpdateNGUIText), plus the
// game's own addition AddEnterOnText. Fonts are not read here: a glyph is fontSize wide for CJK and other wide
// characters and half of it (rounded up) for the rest, plus spacingX; a line is fontSize + spacingY high.
// Colour and style tags ([ff0000], [-], [b], [url=...]) take no room.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
    public static Font dynamicFont;
    public static int fontSize = 16;
    public static int spacingX;
    public static int spacingY;

    static readonly Regex s_Symbol = new Regex(@"\G\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bius]|/?sub|/?sup|url=[^\]]*|/url)\]");

    /// Length of the tag starting at index i, or 0 when none starts there.
    public static int SymbolLength(string text, int i)
    {
        if (text[i] != '[') return 0;
        Match m = s_Symbol.Match(text, i);
        return m.Success ? m.Length : 0;
    }

    public static int GlyphWidth(char c)
    {
        int w = c >= '\u2E80' ? fontSize : (fontSize + 1) / 2;
        return w + spacingX;
    }

    /// One printed line: where it starts and ends in the text, and how wide it is.
    public struct Line
    {
        public int start;
        public int end;
        public int width;
    }

    /// Splits the text at its line breaks and, when maxWidth > 0, where a glyph would pass maxWidth.
    public static List<Line> WrapLines(string text, int maxWidth)
    {
        List<Line> lines = new List<Line>();
        Line cur = new Line();
        int i = 0;
        while (i < text.Length)
        {
            int sym = SymbolLength(text, i);
            if (sym > 0) { i += sym; continue; }
            char c = text[i];
            if (c == '\n')
            {
                cur.end = i;
                lines.Add(cur);
                cur = new Line { start = i + 1 };
                ++i;
                continue;
            }
            int gw = GlyphWidth(c);
            if (maxWidth > 0 && cur.width > 0 && cur.width + gw > maxWidth)
            {
                cur.end = i;
                lines.Add(cur);
                cur = new Line { start = i };
            }
            cur.width += gw;
            ++i;
        }
        cur.end = text.Length;
        lines.Add(cur);
        return lines;
    }

    /// Width of the widest line and height of all lines.
    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        List<Line> lines = WrapLines(text, 0);
        int w = 0;
        foreach (Line l in lines) if (l.width > w) w = l.width;
        return new Vector2(w, lines.Count * (fontSize + spacingY) - spacingY);
    }

    /// The game's form: wraps at maxWidth and gives the last line's width (x) and the number of lines (y);
    /// breakX is where the last line starts in the text.
    public static Vector2 CalculatePrintedSize(string text, ref int breakX, int maxWidth)
    {
        if (text == null) text = string.Empty;
        List<Line> lines = WrapLines(text, maxWidth);
        Line last = lines[lines.Count - 1];
        breakX = last.start;
        return new Vector2(last.width, lines.Count);
    }

    /// The game's addition: turns every wrap at maxWidth into a line break followed by lineAdd more, the same
    /// breaks the face layout inserts where it wraps a line by hand.
    public static string AddEnterOnText(string text, int lineAdd, int maxWidth)
    {
        if (string.IsNullOrEmpty(text)) return text;
        List<Line> lines = WrapLines(text, maxWidth);
        StringBuilder sb = new StringBuilder(text.Length + lines.Count * (lineAdd + 1));
        for (int i = 0; i < lines.Count; ++i)
        {
            Line l = lines[i];
            sb.Append(text, l.start, l.end - l.start);
            if (i + 1 == lines.Count) break;
            if (l.end < text.Length && text[l.end] == '\n') sb.Append('\n');
            else sb.Append('\n', lineAdd + 1);
        }
        return sb.ToString();
    }
}
