/*
 * Compresses protocol payloads with LZMA and overwrites the first byte of the result with a '#'
 * marker; decompression rejects anything that does not carry that marker. The JSON helpers convert
 * strings through UTF-8 around these two calls.
 */
using System.Text;

namespace MonoEX
{
    /// <summary>
    /// 用于协议数据压缩
    /// 协议压缩算法可以替换
    /// </summary>
    public class ProtoZip
    {
        /// <summary>
        /// 压缩协议数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static byte[] CompressProto(byte[] input)
        {
            // The trailing 1 here matches the 1 passed to LZMA.Decompress; byte 0 of the result is
            // replaced by the '#' that DecompressProto checks for.
            byte[] outBuffer = LZMA.Compress(input, 0, input.Length,1);
            outBuffer[0] = (byte)'#';//特征符
            return outBuffer;
        }
        /// <summary>
        /// 解压协议数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static byte[] DecompressProto(byte[] input)
        {
            // Null input, fewer than 2 bytes, or a missing '#' all return null instead of
            // throwing.
            if (input == null || input.Length < 2 || input[0] != '#')
            {
                return null;
            }
            return LZMA.Decompress(input,1);
        }

        /// <summary>
        /// Json协议压缩
        /// </summary>
        /// <param name="jsonCode"></param>
        /// <returns></returns>
        public static byte[] CompressQKJsonProto(string jsonCode)
        {
            return CompressProto(Encoding.UTF8.GetBytes(jsonCode));
        }
        public static string DecompressQKJsonProto(byte[] input)
        {
            // A null from DecompressProto passes straight through as a null string.
            byte[] outbuff = DecompressProto(input);
            if (outbuff == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(outbuff);
        }
    }
}
