// Stand-in for the Unity engine's Texture2D: its pixels are kept in memory (row 0 at the bottom, as in
// Unity), read and written with GetPixel(s)/SetPixel(s), and PNG/JPG files are read and written with the
// StbImageSharp/StbImageWriteSharp packages.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public partial class Texture2D : Texture
    {
        Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            // The textureFormat and mipChain arguments are ignored. The pixels are always stored
            // as float Color values, and no mip levels exist.
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
        }

        // Coordinates outside the texture are clamped or repeated after its wrap mode.
        int Wrap(int v, int size)
        {
            if (wrapMode == TextureWrapMode.Clamp)
                return v < 0 ? 0 : (v >= size ? size - 1 : v);
            int m = v % size;
            return m < 0 ? m + size : m;
        }

        public Color GetPixel(int x, int y)
        {
            return m_Pixels[Wrap(y, m_Height) * m_Width + Wrap(x, m_Width)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height)
                return;
            m_Pixels[y * m_Width + x] = color;
        }

        public Color[] GetPixels()
        {
            return (Color[])m_Pixels.Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
                throw new ArgumentException("Texture rectangle is out of bounds");
            Color[] result = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(m_Pixels, (y + row) * m_Width + x, result, row * blockWidth, blockWidth);
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length < m_Pixels.Length)
                throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, m_Pixels, m_Pixels.Length);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
                throw new ArgumentException("Texture rectangle is out of bounds");
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("Array size must be at least width*height");
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(colors, row * blockWidth, m_Pixels, (y + row) * m_Width + x, blockWidth);
        }

        // The pixels are already where a reader finds them: nothing to upload.
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // RGBA bytes, top row first, as image files hold them.
        byte[] ToRgbaTopDown()
        {
            byte[] data = new byte[m_Width * m_Height * 4];
            for (int y = 0; y < m_Height; y++)
            {
                int src = (m_Height - 1 - y) * m_Width;
                for (int x = 0; x < m_Width; x++)
                {
                    Color c = m_Pixels[src + x];
                    int o = (y * m_Width + x) * 4;
                    data[o] = ToByte(c.r);
                    data[o + 1] = ToByte(c.g);
                    data[o + 2] = ToByte(c.b);
                    data[o + 3] = ToByte(c.a);
                }
            }
            return data;
        }

        static byte ToByte(float v)
        {
            return (byte)Math.Round((v < 0f ? 0f : (v > 1f ? 1f : v)) * 255f);
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WritePng(ToRgbaTopDown(), m_Width, m_Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }

        public byte[] EncodeToJPG(int quality)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WriteJpg(ToRgbaTopDown(), m_Width, m_Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
                return ms.ToArray();
            }
        }

        public byte[] EncodeToJPG() { return EncodeToJPG(75); }

        // Reads a PNG or JPG file; the texture takes the image's size. False when the bytes are no image.
        public bool LoadImage(byte[] data)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            m_Width = image.Width;
            m_Height = image.Height;
            m_Pixels = new Color[m_Width * m_Height];
            for (int y = 0; y < m_Height; y++)
            {
                int dst = (m_Height - 1 - y) * m_Width;
                for (int x = 0; x < m_Width; x++)
                {
                    int o = (y * m_Width + x) * 4;
                    m_Pixels[dst + x] = new Color(image.Data[o] / 255f, image.Data[o + 1] / 255f, image.Data[o + 2] / 255f, image.Data[o + 3] / 255f);
                }
            }
            return true;
        }

        /// <summary>
        /// markNonReadable is ignored, so the pixels stay readable. In Unity, passing true makes
        /// later GetPixels calls fail.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable) { return LoadImage(data); }
    }
}
