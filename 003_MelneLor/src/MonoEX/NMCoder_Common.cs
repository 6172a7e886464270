/*
 * Frames data with a 2-byte little-endian total length that counts those 2 bytes. A 5-byte payload
 * gets header 07 00 and is 7 bytes long, so totals must fit in 16 bits.
 */
using System;

namespace MonoEX
{
	/// <summary>
	/// Normal Coder.
	/// </summary>
	public class NMCoder_Common : INMCoder
	{
		/// <summary>
		/// 编码 加入2位长度
		/// </summary>
		public bool Coding(byte[] inbuff, object[] inParam, out byte[] outbuff)
		{
            #region 屏蔽加密
            outbuff = new byte[inbuff.Length + 2];
			int inbuffLen = inbuff.Length;
			int totalLen = inbuffLen + 2;

			outbuff [0] = (byte)(totalLen & 0x00FF);
			outbuff [1] = (byte)((totalLen & 0xFF00) >> 8);
			System.Array.Copy (inbuff, 0, outbuff, 2, inbuffLen);
            #endregion

            return true;
        }

		/// <summary>
		/// 解码
		/// </summary>
		public bool Decoding(byte[] inbuff, uint inbuffOffset, uint inbuffLen, out byte[] outbuff, out uint usedLen, out object[] outParam)
        {
            #region 屏蔽解密
            outParam = null;
			outbuff = null;
			usedLen = 0;

			// Fewer than 3 bytes is never decoded, so a frame with an empty payload needs more
			// bytes after it in the buffer.
			if (inbuffLen < 3) {
				return false;
			}

            usedLen = (ushort)((inbuff [inbuffOffset + 1] << 8) + inbuff [inbuffOffset]);
			if (usedLen < 2) {
				usedLen = 0;
				return false;
			}
			// Incomplete frame: returns false but leaves usedLen at the needed size, while
			// malformed lengths reset usedLen to 0.
			if (inbuffLen < usedLen) {
				return false;
			}

            uint dataSize = usedLen - 2;
            outbuff = new byte[dataSize];
			System.Array.Copy (inbuff, inbuffOffset + 2, outbuff, 0, dataSize);
            #endregion

            return true;
        }
    }
}
