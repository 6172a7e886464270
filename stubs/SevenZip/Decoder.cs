// Stands in for the LZMA SDK's SevenZip.Compression.LZMA.Decoder, handing on to SharpCompress's LZMA.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        byte[] mProperties;

        public void SetDecoderProperties(byte[] properties)
        {
            // The LZMA SDK throws InvalidParamException here for fewer than five property bytes;
            // this stub only copies them, unchecked.
            mProperties = (byte[])properties.Clone();
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using (LzmaStream lzma = LzmaStream.Create(mProperties, new KeepOpenStream(inStream), inSize, outSize, false))
            {
                byte[] buffer = new byte[4096];
                long done = 0;
                int n;
                while ((outSize < 0 || done < outSize) && (n = lzma.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outStream.Write(buffer, 0, n);
                    done += n;
                    if (progress != null) progress.SetProgress(-1, done);
                }
            }
        }
    }
}
