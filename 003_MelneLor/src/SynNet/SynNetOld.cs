/*
 * Turns byte messages into length-prefixed frames and splits a stream of received bytes back into
 * messages. PacketFrame builds an outgoing frame: a four-byte little-endian length followed by the
 * payload. PacketReceiver collects incoming chunks. A caller fills its public Buffer, calls Append
 * with the number of bytes written, then calls GetPackets, which removes every complete frame from
 * the front of the accumulated bytes. ByteHelper supplies the little-endian integer conversions
 * both sides rely on.
 */
using System;



using System.Net.Sockets;

using System.Collections.Generic;

namespace SynNet
{
    internal class PacketFrame
    {
      public int Offset;

      public readonly byte[] Data = null;

      /// <summary>
      /// Data holds the four-byte length prefix and then the payload; a 3-byte payload gives 7
      /// bytes of Data starting 03 00 00 00. A null payload throws when its Length is read.
      /// </summary>
      public PacketFrame(byte[] payload)
      {
        this.Data = new byte[payload.Length + 4];
        ByteHelper.WriteInt32(payload.Length, this.Data);
        ByteHelper.CopyBytes(payload, 0, this.Data, 4, payload.Length);
      }
    }
    /// <summary>
    /// All conversions are little-endian: the lowest byte sits at the lowest index, which matches
    /// the prefix layout ReadPacket expects.
    /// </summary>
    internal static class ByteHelper
    {
      public static byte[] SubArray(this byte[] bytes, int offset, int count)
      {
        byte[] temp = new byte[count];
        Array.Copy(bytes, offset, temp, 0, count);
        return temp;
      }
      public static int ToInt32(this List<byte> bytes, int offset = 0)
      {
        // Example: bytes 05 00 00 00 give 5, while a top byte of 0x80 or more gives a negative
        // int, which ReadPacket treats as invalid. The method needs four elements starting at
        // offset.
        return bytes[offset] & 255 | (bytes[1 + offset] & 255) << 8 | (bytes[2 + offset] & 255) << 16 | (bytes[3 + offset] & 255) << 24;
      }
      public static int ToInt32(this byte[] bytes, int offset = 0)
      {
        return bytes[offset] & 255 | (bytes[1 + offset] & 255) << 8 | (bytes[2 + offset] & 255) << 16 | (bytes[3 + offset] & 255) << 24;
      }
      public static uint ToUInt32(this byte[] bytes, int offset = 0)
      {
        return bytes[offset] & 255u | (bytes[1 + offset] & 255u) << 8 | (bytes[2 + offset] & 255u) << 16 | (bytes[3 + offset] & 255u) << 24;
      }
      public static long ToInt64(this byte[] bytes, int offset = 0)
      {
        // Each byte is widened to long before shifting, so the bytes stay unsigned and shifts past
        // 31 bits keep their value.
        return (long)bytes[offset] | (long)bytes[1 + offset] << 8 | (long)bytes[2 + offset] << 16 | (long)bytes[3 + offset] << 24 | (long)bytes[4 + offset] << 32 | (long)bytes[5 + offset] << 40 | (long)bytes[6 + offset] << 48 | (long)bytes[7 + offset] << 56;
      }
      public static ulong ToUInt64(this byte[] bytes, int offset = 0)
      {
        return (ulong)bytes[offset] | (ulong)bytes[1 + offset] << 8 | (ulong)bytes[2 + offset] << 16 | (ulong)bytes[3 + offset] << 24 | (ulong)bytes[4 + offset] << 32 | (ulong)bytes[5 + offset] << 40 | (ulong)bytes[6 + offset] << 48 | (ulong)bytes[7 + offset] << 56;
      }
      /// <summary>
      /// Example: 0x01020304 becomes the array 04 03 02 01.
      /// </summary>
      public static byte[] Int32ToBytes(this int value)
      {
        byte[] temp = new byte[4];
        temp[3] = (byte)(value >> 24 & 255);
        temp[2] = (byte)(value >> 16 & 255);
        temp[1] = (byte)(value >> 8 & 255);
        temp[0] = (byte)(value & 255);
        return temp;
      }
      public static byte[] UInt32ToBytes(this uint value)
      {
        byte[] temp = new byte[4];
        temp[3] = (byte)(value >> 24 & 255u);
        temp[2] = (byte)(value >> 16 & 255u);
        temp[1] = (byte)(value >> 8 & 255u);
        temp[0] = (byte)(value & 255u);
        return temp;
      }
      public static byte[] Int64ToBytes(this long value)
      {
        byte[] temp = new byte[8];
        temp[7] = (byte)(value >> 56 & 255L);
        temp[6] = (byte)(value >> 48 & 255L);
        temp[5] = (byte)(value >> 40 & 255L);
        temp[4] = (byte)(value >> 32 & 255L);
        temp[3] = (byte)(value >> 24 & 255L);
        temp[2] = (byte)(value >> 16 & 255L);
        temp[1] = (byte)(value >> 8 & 255L);
        temp[0] = (byte)(value & 255L);
        return temp;
      }
      public static byte[] UInt64ToBytes(this ulong value)
      {
        byte[] temp = new byte[8];
        temp[7] = (byte)(value >> 56 & 255ul);
        temp[6] = (byte)(value >> 48 & 255ul);
        temp[5] = (byte)(value >> 40 & 255ul);
        temp[4] = (byte)(value >> 32 & 255ul);
        temp[3] = (byte)(value >> 24 & 255ul);
        temp[2] = (byte)(value >> 16 & 255ul);
        temp[1] = (byte)(value >> 8 & 255ul);
        temp[0] = (byte)(value & 255ul);
        return temp;
      }
      public static void CopyBytes(this byte[] source, int sourceIndex, byte[] destination, int destinationIndex, int count)
      {
        Array.Copy(source, sourceIndex, destination, destinationIndex, count);
      }
      /// <summary>
      /// Writes in place; buffer needs at least offset + 4 bytes, or an IndexOutOfRangeException is
      /// thrown.
      /// </summary>
      public static void WriteInt32(this int value, byte[] buffer, int offset = 0)
      {
        buffer[3 + offset] = (byte)(value >> 24 & 255);
        buffer[2 + offset] = (byte)(value >> 16 & 255);
        buffer[1 + offset] = (byte)(value >> 8 & 255);
        buffer[offset] = (byte)(value & 255);
      }
      public static void WriteUInt32(this uint value, byte[] buffer, int offset = 0)
      {
        buffer[3 + offset] = (byte)(value >> 24 & 255);
        buffer[2 + offset] = (byte)(value >> 16 & 255);
        buffer[1 + offset] = (byte)(value >> 8 & 255);
        buffer[offset] = (byte)(value & 255);
      }
      public static void WriteInt64(this long value, byte[] buffer, int offset = 0)
      {
        buffer[7 + offset] = (byte)(value >> 56 & 255);
        buffer[6 + offset] = (byte)(value >> 48 & 255);
        buffer[5 + offset] = (byte)(value >> 40 & 255);
        buffer[4 + offset] = (byte)(value >> 32 & 255);
        buffer[3 + offset] = (byte)(value >> 24 & 255);
        buffer[2 + offset] = (byte)(value >> 16 & 255);
        buffer[1 + offset] = (byte)(value >> 8 & 255);
        buffer[offset] = (byte)(value & 255);
      }
      public static void WriteUInt64(this ulong value, byte[] buffer, int offset = 0)
      {
        buffer[7 + offset] = (byte)(value >> 56 & 255);
        buffer[6 + offset] = (byte)(value >> 48 & 255);
        buffer[5 + offset] = (byte)(value >> 40 & 255);
        buffer[4 + offset] = (byte)(value >> 32 & 255);
        buffer[3 + offset] = (byte)(value >> 24 & 255);
        buffer[2 + offset] = (byte)(value >> 16 & 255);
        buffer[1 + offset] = (byte)(value >> 8 & 255);
        buffer[offset] = (byte)(value & 255);
      }

    }

    internal class PacketReceiver
    {
        /// <summary>
        /// This is the receive area for the caller to fill. Its contents are only kept once Append
        /// copies them, so each fill must be followed by Append before the next one.
        /// </summary>
        public byte[] Buffer = new byte[1024];

        /// <summary>
        /// Holds the bytes received but not yet split into packets, in arrival order; an incomplete
        /// frame stays here across calls.
        /// </summary>
        List<byte> m_Received = new List<byte>();

        public PacketReceiver()
        {
        }

        public void Append(int length)
        {
            // Zero or negative lengths add nothing, and length must not exceed Buffer's 1024 bytes
            // or Array.Copy throws.
            if (length > 0)
            {
                byte[] temp = new byte[length];
                System.Array.Copy(Buffer, temp, length);
                m_Received.AddRange(temp);
            }
        }
        
        public List<byte[]> GetPackets()
        {
            List<byte[]> temp = null;
            byte[] one = null;
            // Loops until ReadPacket finds no complete frame, so one call drains every frame
            // already buffered.
            while ((one = ReadPacket()) != null)
            {
                if (temp == null)
                    temp = new List<byte[]>();
                temp.Add(one);
            }
            // Returns null, not an empty list, when no complete frame is waiting, so callers must
            // check for null.
            return temp;
        }

      private byte[] ReadPacket()
      {
        // The length prefix is read only once more than four bytes are buffered.
        if (m_Received.Count > 4)
        {
          int len = m_Received.ToInt32(0);
          // A negative length discards all buffered bytes, including any partial data, and returns
          // null.
          if (len < 0)
          {
            m_Received.Clear();
            return null;
          }
          // Example: with 05 00 00 00 followed by three bytes, Count is 7 and 7 - 4 = 3 < 5, so
          // nothing is read. Once Count reaches 9, the five payload bytes are returned and all
          // nine bytes are removed.
          if (m_Received.Count - 4 >= len)
          {
            byte[] buff = new byte[len];
            m_Received.CopyTo(4, buff, 0, len);
            m_Received.RemoveRange(0, len + 4);
            return buff;
          }
        }
        return null;
      }
    }
}
