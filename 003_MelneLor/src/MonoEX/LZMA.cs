/*
 * Wraps the SevenZip LZMA encoder and decoder with a header made of 5 property bytes and the
 * 8-byte uncompressed length, followed by the compressed stream. Compress can leave leading bytes
 * free in its output, and Decompress can skip leading bytes in its input.
 */
using System;
using System.IO;
using SevenZip.Compression.LZMA;

namespace MonoEX
{
    public class LZMA
    {
        /// <summary>
        /// 压缩
        /// </summary>
        public static byte[] Compress(byte[] _input, int input_offset, int input_count, int out_offset)
        {
            Encoder encoder = new Encoder();

            using (MemoryStream ms = GetMemorySteam(_input, input_offset, input_count))
            {
                ms.Position = 0;
                using (MemoryStream inms = new MemoryStream())
                {
                    encoder.WriteCoderProperties(inms);
                    // The uncompressed length is stored so Decompress knows how many bytes to
                    // produce.
                    inms.Write(BitConverter.GetBytes(ms.Length), 0, 8);
                    encoder.Code(ms, inms, ms.Length, -1, null);

                    inms.Position = 0;

                    // The first out_offset bytes stay zero: with 4, the header starts at index 4.
                    byte[] rt = new byte[inms.Length + out_offset];
                    inms.Read(rt, out_offset, (int)inms.Length);

                    return rt;
                }
            }
        }

        public static byte[] Decompress(byte[] _input, int inputOffset)
        {
            Decoder decoder = new Decoder();

            using (MemoryStream inms = new MemoryStream())
            {
                inms.Write(_input, inputOffset, _input.Length - inputOffset);
                inms.Position = 0;

                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] properties = new byte[5];
                    inms.Read(properties, 0, 5);

                    byte[] fileLengthBytes = new byte[8];
                    inms.Read(fileLengthBytes, 0, 8);

                    long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

                    decoder.SetDecoderProperties(properties);
                    // Compressed size is the input length minus the 13 header bytes.
                    decoder.Code(inms, ms, inms.Length - 13, fileLength, null);
                    ms.Position = 0;

                    byte[] rt = new byte[ms.Length];
                    ms.Read(rt, 0, rt.Length);

                    return rt;
                }
            }
        }

        private static MemoryStream GetMemorySteam(string input)
        {
            byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(input);

            return GetMemorySteam(bytes, 0, bytes.Length);
        }

        //将字节写入MemoryStream中
        private static MemoryStream GetMemorySteam(byte[] bytes, int offset, int count)
        {
            MemoryStream myMemoryStream = new MemoryStream();
            myMemoryStream.Write(bytes, offset, count);
            //返回该数据流
            return myMemoryStream;
        }
    }
}
