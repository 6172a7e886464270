/*
 * Frames packets for a byte stream. Each frame is a 13-byte little-endian header followed by the
 * payload: total length as a uint, serial number as a sign-magnitude int, lid as a uint, then one
 * flag byte. Coding builds a frame from an object[] made by MakeCodingParam. Decoding pulls one
 * complete frame out of a buffer region and returns the payload plus an object[] in a different
 * order (lid, serialNumber, flag), which ParseDecodingParam unpacks. Decoding returns false while
 * a frame is still incomplete, so the caller can wait for more bytes and call it again.
 */
using System;

namespace MonoEX
{ 
   /// <summary>
   /// 穿透中继服务 NM解码器
   /// </summary>
   public class NMCoder_QKNode : INMCoder
   {
       /// <summary>
       /// The order here is lid, flag, serialNumber, and ParseCodingParam unboxes with exact casts,
       /// so each slot must hold exactly a uint, a byte and an int.
       /// </summary>
       public static object[] MakeCodingParam(uint lid,byte flag,int serialNumber)
       {
           object[] outParam = new object[3];
           outParam[0] = lid;
           outParam[1] = flag;
           outParam[2] = serialNumber;

           return outParam;
       }
       public static void ParseCodingParam(object[] param, out uint lid, out byte flag, out int serialNumber)
       {
           lid = (uint)param[0];
           flag = (byte)param[1];
           serialNumber = (int)param[2];
       }
       /// <summary>
       /// The decoding array puts serialNumber before flag, so it cannot be passed to
       /// ParseCodingParam, nor a coding array to ParseDecodingParam.
       /// </summary>
       public static object[] MakeDecodingParam(uint lid, int serialNumber, byte flag)
       {
           object[] outParam = new object[3];
           outParam[0] = lid;
           outParam[1] = serialNumber;
           outParam[2] = flag;

           return outParam;
       }
       public static void ParseDecodingParam(object[] param,  out uint lid, out int serialNumber, out byte flag)
       {
           lid = (uint)param[0];
           serialNumber = (int)param[1];
           flag = (byte)param[2];
       }

       public bool Coding(byte[] inbuff,object[] inParam,out byte[] outbuff)
        {
            uint lid;
            byte flag;
            int serialNumber;
            ParseCodingParam(inParam,out lid, out flag,out serialNumber);

            // 13 = 4 (length) + 4 (serial) + 4 (lid) + 1 (flag), and the length field counts the
            // header too: a 10-byte payload gives outLen 23.
            uint outLen = (uint)(inbuff.Length + 13);


            outbuff = new byte[outLen];
            int index = 0;
            WriteUInt(outbuff, ref index, outLen);
            // The serial is written in sign-magnitude form by WriteInt, not as two's complement.
            WriteInt(outbuff, ref index, serialNumber);
            WriteUInt(outbuff, ref index, lid);
            outbuff[index++] = flag;

            Buffer.BlockCopy(inbuff, 0, outbuff, index, inbuff.Length);
            return true;
        }
        public bool Decoding(byte[] inbuff, uint inbuffOffset, uint inbuffLen, out byte[] outbuff, out uint usedLen, out object[] outParam)
        {
            outbuff = null;
            usedLen = 0;
            outParam = null;
            // With fewer than 13 bytes even the header is incomplete; usedLen stays 0 so nothing
            // is consumed.
            if (inbuffLen < 13)
            {
                return false;//package header len
            }

            int index = (int)inbuffOffset;//readindex
            // ReadUInt checks bounds against the whole array, not against inbuffOffset +
            // inbuffLen.
            uint packLen = ReadUInt(inbuff, ref index);
            // A length below 13 cannot hold its own header, so the stream is treated as corrupt
            // and an exception is thrown instead of waiting.
            if (packLen < 13)
            {
                throw new Exception("包长度错误");
            }
            // Partial frame, for example packLen 23 with only 20 bytes available: returns false
            // and consumes nothing.
            if (inbuffLen < packLen)
            {
                return false;
            }
            int serialNumber = ReadInt(inbuff, ref index);
            uint lid = ReadUInt(inbuff, ref index);
            byte flag = ReadByte(inbuff, ref index);

            // Payload size; packLen 23 leaves 10 bytes.
            uint bufflen = packLen - 13;

            outbuff = new byte[bufflen];
            Buffer.BlockCopy(inbuff, index, outbuff, 0, (int)bufflen);

            // usedLen is the whole frame, so the caller advances by packLen; any bytes after it
            // start the next frame.
            usedLen = packLen;
            outParam = MakeDecodingParam(lid, serialNumber, flag);
            return true;
        }


        /// <summary>
        /// Writes v least significant byte first and throws if fewer than 4 bytes remain.
        /// </summary>
        private void WriteUInt(byte[] outbuff,ref int startIndex, uint v)
        {
            if (startIndex + 4 > outbuff.Length)
            {
                throw new Exception("超出缓冲区");
            }
            outbuff[startIndex] = (byte)(v & 0xff);
            outbuff[startIndex+1] = (byte)((v >> 8) & 0xff);
            outbuff[startIndex+2] = (byte)((v >> 16) & 0xff);
            outbuff[startIndex+3] = (byte)((v >> 24) & 0xff);

            startIndex += 4;
        }
       /// <summary>
       /// Sign-magnitude: -5 becomes 0x80000005 rather than 0xFFFFFFFB; Math.Abs throws
       /// OverflowException for int.MinValue.
       /// </summary>
       private void WriteInt(byte[] outbuff, ref int startIndex, int v)
       {
           uint bv = (uint)Math.Abs(v);
           if (v < 0)
           {
               bv |= 0x80000000u;
           }
           WriteUInt(outbuff, ref startIndex, bv);
       }
       /// <summary>
       /// Two bytes, low byte first, with the same bounds check as WriteUInt.
       /// </summary>
       private void WriteUShort(byte[] outbuff, ref int startIndex, ushort v)
       {
           if (startIndex + 2 > outbuff.Length)
           {
               throw new Exception("超出缓冲区");
           }
           outbuff[startIndex] = (byte)(v & 0xff);
           outbuff[startIndex + 1] = (byte)((v >> 8) & 0xff);

           startIndex += 2;
       }
       private byte ReadByte(byte[] inbuff, ref int startIndex)
       {
           if (startIndex + 1 > inbuff.Length)
           {
               throw new Exception("超出缓冲区");
           }
           byte v = inbuff[startIndex];


           startIndex += 1;

           return v;
       }
       private uint ReadUInt(byte[] inbuff, ref int startIndex)
        {
            if (startIndex + 4 > inbuff.Length)
            {
                throw new Exception("超出缓冲区");
            }
            // Reassembles the little-endian value written by WriteUInt.
            uint v = (uint)((inbuff[startIndex]) | (inbuff[startIndex + 1] << 8) | (inbuff[startIndex + 2] << 16) | (inbuff[startIndex + 3] << 24));

            startIndex += 4;

            return v;
        }

       /// <summary>
       /// Inverse of WriteInt: 0x80000005 reads as -5, and 0x80000000 reads as 0.
       /// </summary>
       private int ReadInt(byte[] inbuff, ref int startIndex)
       {
           uint v = (uint)ReadUInt(inbuff, ref startIndex);
           int ret = (int)(v & 0x7fffffff);
           if ((v & 0x80000000u) > 0)
           {
               ret = -ret;
           }
            return ret;
       }

       private ushort ReadUShort(byte[] inbuff, ref int startIndex)
        {
            if (startIndex + 2 > inbuff.Length)
            {
                throw new Exception("超出缓冲区");
            }
            // Low byte first, matching WriteUShort.
            ushort v = (ushort)((inbuff[startIndex + 1] << 8) | inbuff[startIndex]);


            startIndex += 2;

            return v;
        }
    }
}
