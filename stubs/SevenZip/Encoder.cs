// Stands in for the LZMA SDK's SevenZip.Compression.LZMA.Encoder, handing on to SharpCompress's LZMA.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        readonly LzmaEncoderProperties mProperties = new LzmaEncoderProperties();

        public void WriteCoderProperties(Stream outStream)
        {
            using (LzmaStream probe = LzmaStream.Create(mProperties, false, new MemoryStream()))
            {
                byte[] props = probe.Properties;
                outStream.Write(props, 0, props.Length);
            }
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using (LzmaStream lzma = LzmaStream.Create(mProperties, false, new KeepOpenStream(outStream)))
            {
                byte[] buffer = new byte[4096];
                long left = inSize < 0 ? long.MaxValue : inSize;
                int n;
                while (left > 0 && (n = inStream.Read(buffer, 0, (int)System.Math.Min(buffer.Length, left))) > 0)
                {
                    lzma.Write(buffer, 0, n);
                    left -= n;
                    // The SDK encoder reports both processed input and output sizes; this stub
                    // always reports the output side as -1.
                    if (progress != null) progress.SetProgress(inSize - left, -1);
                }
            }
        }
    }
}
