using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Packs numbers into a texture's pixels for baked animation: each Write adds its bytes (low byte
/// first) to the stream, four bytes (r, g, b, a) a pixel, row by row from the bottom left; Align
/// pads the stream to a whole pixel; Flush writes the pixels into the texture.
/// </summary>
public class TextureWriter
{
    Texture2D m_Texture;
    List<byte> m_Bytes = new List<byte>();

    public TextureWriter(Texture2D texture)
    {
        m_Texture = texture;
    }

    public void Write(short value)
    {
        m_Bytes.Add((byte)(value & 0xff));
        m_Bytes.Add((byte)((value >> 8) & 0xff));
    }

    public void Align()
    {
        while (m_Bytes.Count % 4 != 0) m_Bytes.Add(0);
    }

    public void Flush()
    {
        Align();
        int width = m_Texture.width;
        for (int i = 0; i * 4 < m_Bytes.Count && i < width * m_Texture.height; i++)
        {
            Color32 c = new Color32(m_Bytes[i * 4], m_Bytes[i * 4 + 1], m_Bytes[i * 4 + 2], m_Bytes[i * 4 + 3]);
            m_Texture.SetPixel(i % width, i / width, c);
        }
    }
}
