// Stand-in for the Android classes android.content.res.AssetManager and java.io.InputStream, with the members the
// game calls: the package's assets, the StreamingAssets, where bin/Data/Managed/ holds the player's managed assemblies
// as in the package.
using System.IO;
using UnityEngine;

namespace AndroidHost
{
    [AndroidJavaStandIn("android.content.res.AssetManager")]
    public class AssetManager
    {
        public InputStream open(string fileName)
        {
            return new InputStream(File.OpenRead(Path.Combine(Application.streamingAssetsPath, fileName)));
        }
    }

    [AndroidJavaStandIn("java.io.InputStream")]
    public class InputStream
    {
        readonly Stream m_Stream;

        internal InputStream(Stream stream) { m_Stream = stream; }

        public int available() { return (int)(m_Stream.Length - m_Stream.Position); }
        public int read(byte[] b) { return m_Stream.Read(b, 0, b.Length); }
        public void close() { m_Stream.Dispose(); }
    }
}
