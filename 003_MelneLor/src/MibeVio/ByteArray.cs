/*
 * Serializes values into, and parses them out of, a caller-supplied byte array, with separate
 * write and read cursors over it. Reset must be called first, because the constructor leaves the
 * buffer null. Writes store at the write cursor and raise the valid length to the furthest byte
 * written. Reads advance their own cursor and report a shortfall through a false return with a
 * zeroed out value. Integers are stored lowest byte first, floats in BitConverter's platform
 * order, and byte arrays and strings carry a 4-byte length prefix, so each Read method undoes the
 * Write of the matching type.
 */
using System;
using System.Linq;
using System.Text;

namespace MibeVio
{
    public class ByteArray
    {
        /**
         * @ 当前写入位置.
         */
        private int m_writePos;

        /**
         * @ 当前读取位置.
         */
        private int m_readPos;

        /**
         * @ 当前有效长度.
         */
        private int m_len;

        /**
         * @ 缓冲区.
         * @ 写入器缓冲区.
         */
        private byte[] m_buff;

        /**
         * @ 构造函数.
         */
        public ByteArray()
        {
            
        }

        /// <summary>
        /// Scratch space shared by every instance, so that ReadFloat can hand four bytes to
        /// BitConverter.ToSingle.
        /// </summary>
        private static byte[] tmpBuf = new byte[4];

        /// <summary>
        /// Adopts the given array itself as the buffer, without copying, and zeroes both cursors
        /// and the length; old contents count as unwritten.
        /// </summary>
        public void Reset(byte[] bytes)
        {
            m_buff = bytes;
            m_writePos = 0;
            m_readPos = 0;
            m_len = 0;
        }

        /// <summary>
        /// There is no capacity check here: the array given to Reset must have room, or the runtime
        /// throws when the index passes its end.
        /// </summary>
        public void Write(byte v)
        {
            m_buff[m_writePos] = v;
            ++m_writePos;
            if (m_writePos > m_len)
            {
                m_len = m_writePos;
            }
        }
        /// <summary>
        /// Lowest byte first: 0x12345678 is stored as 78 56 34 12. Masking with 0xFF keeps only the
        /// wanted byte even when a negative value shifts in sign bits.
        /// </summary>
        public void Write(int v)
        {
            Write((byte)(v & 0xFF));
            Write((byte)(v >> 8 & 0xFF));
            Write((byte)(v >> 16 & 0xFF));
            Write((byte)(v >> 24 & 0xFF));
        }
        /// <summary>
        /// BitConverter uses the platform's byte order rather than the fixed low-first order of the
        /// integer writers; ReadFloat decodes with the same order.
        /// </summary>
        public void Write(float v)
        {
            byte[] d = BitConverter.GetBytes(v);
            Write(d[0]);
            Write(d[1]);
            Write(d[2]);
            Write(d[3]);
        }
        /// <summary>
        /// Same low-first layout as Write(int); all four bytes are computed before any is stored.
        /// </summary>
        public void Write(uint v)
        {
            byte v1 = (byte)(v & 0xFF);
            byte v2 = (byte)(v >> 8 & 0xFF);
            byte v3 = (byte)(v >> 16 & 0xFF);
            byte v4 = (byte)(v >> 24 & 0xFF);

            Write(v1);
            Write(v2);
            Write(v3);
            Write(v4);
        }
        /// <summary>
        /// Eight bytes, lowest first, which is the layout ReadUInt64 expects.
        /// </summary>
        public void Write(ulong v)
        {
            Write((byte)(v & 0xFF));
            Write((byte)(v >> 8 & 0xFF));
            Write((byte)(v >> 16 & 0xFF));
            Write((byte)(v >> 24 & 0xFF));
            Write((byte)(v >>32 & 0xFF));
            Write((byte)(v >>40 & 0xFF));
            Write((byte)(v >>48 & 0xFF));
            Write((byte)(v >>56 & 0xFF));
        }

        /// <summary>
        /// Two bytes, lowest first: -2 (0xFFFE) is stored as FE FF.
        /// </summary>
        public void Write(short v) {
            Write((byte)(v & 0xFF));
            Write((byte)(v >> 8 & 0xFF));
        }

        /// <summary>
        /// Same two-byte layout as Write(short); ReadUShort reads it back.
        /// </summary>
        public void WriteUShort (ushort v) {
            Write((byte) (v & 0xFF));
            Write((byte) (v >> 8 & 0xFF));
        }

        /// <summary>
        /// Goes through Write(byte[]), so the string is stored as a 4-byte UTF-8 byte count
        /// followed by the bytes: "ab" becomes 02 00 00 00 61 62.
        /// </summary>
        public void WriteString (string v)
        {
            Write(Encoding.UTF8.GetBytes(v));
        }
        /// <summary>
        /// The prefix goes through Write(int), which already moves the cursor 4 bytes; the data is
        /// then block-copied and m_len raised again. An empty array writes only the zero prefix.
        /// </summary>
        public void Write(byte[] bytes)
        {
            Write(bytes.Length);
            System.Array.Copy(bytes, 0, m_buff, m_writePos, bytes.Length);
            m_writePos += bytes.Length;
            if (m_writePos > m_len)
            {
                m_len = m_writePos;
            }
        }

        /// <summary>
        /// Same layout as Write(byte[]) but for a slice; the prefix is count rather than the whole
        /// array length, so ReadBytes returns exactly the slice.
        /// </summary>
        public void Write(byte[] bytes, int index, int count)
        {
            Write(count);
            Array.Copy(bytes, index, m_buff, m_writePos, count);
            m_writePos += count;
            if (m_writePos > m_len)
            {
                m_len = m_writePos;
            }
        }

        /**
         * @ 判断是否可读取指定大小.
         */
        private bool RSize(int size)
        {
            // Reads are bounded by the end of the backing array, not by m_len, so a read can reach
            // bytes not written since Reset.
            return m_readPos + size <= m_buff.Length;
        }


        /**
         * @ 读取一个byte.
         */
        public bool ReadByte(out byte v)
        {
            // When this fails the read cursor stays where it was.
            if (!RSize(1))
            {
                v = 0;
                return false;
            }
            v = m_buff[m_readPos];
            ++m_readPos;
            return true;
        }

        /// <summary>
        /// Every successful ReadByte advances the cursor, so if the data runs out partway the bytes
        /// already taken stay consumed and v is 0.
        /// </summary>
        public bool ReadUInt64(out ulong v)
        {
            byte vb;
            if(!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb1 = vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb2 = vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb3 = vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb4 = vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb5 = vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb6 = vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb7 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ulong vb8 = vb;

            // The shifts are done on ulong values, so vb8 << 56 keeps its top bits. Bytes 01 00 00
            // 00 00 00 00 00 give 1.
            v = vb1 | (vb2 << 8) | (vb3 << 16) | (vb4 << 24) |
                (vb5 << 32) | (vb6 << 40) | (vb7 << 48) | (vb8 << 56);
            return true;
        }
        
        /// <summary>
        /// Undoes Write(int). As in ReadUInt64, a failure partway leaves the earlier bytes
        /// consumed.
        /// </summary>
        public bool ReadInt(out int v)
        {
            byte vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            int v0 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            int v1 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            int v2 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            int v3 = vb;

            // The shift of v3 can set the sign bit: bytes FF FF FF FF give -1 in the default
            // unchecked context.
            v = v0 | (v1 << 8) | (v2 << 16) | (v3 << 24);

            return true;
        }

        /// <summary>
        /// ReadByte writes straight into the slots of the shared tmpBuf.
        /// </summary>
        public bool ReadFloat(out float v)
        {
            if (!ReadByte(out tmpBuf[0]))
            {
                v = 0;
                return false;
            }


            if (!ReadByte(out tmpBuf[1]))
            {
                v = 0;
                return false;
            }

            if (!ReadByte(out tmpBuf[2]))
            {
                v = 0;
                return false;
            }

            if (!ReadByte(out tmpBuf[3]))
            {
                v = 0;
                return false;
            }

            // Decoded in the same platform byte order that Write(float) used.
            v = BitConverter.ToSingle(tmpBuf, 0);

            return true;
        }

        public bool ReadUInt(out uint v)
        {
            byte vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            uint v0 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            uint v1 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            uint v2 = vb;

            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            uint v3 = vb;

            // The operands are uint, so no sign is involved: FF FF FF FF gives 4294967295.
            v = (uint)(v0 | (v1 << 8) | (v2 << 16) | (v3 << 24));

            return true;
        }

        public bool ReadShort(out short v)
        {
            byte vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            short v0 = vb;

            
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            short v1 = vb;
            
            // The int result is narrowed to short: bytes FE FF give 0xFFFE, which becomes -2.
            v = (short)(v0 | (v1 << 8));

            return true;
        }

        public bool ReadUShort(out ushort v)
        {
            byte vb;
            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ushort v0 = vb;


            if (!ReadByte(out vb))
            {
                v = 0;
                return false;
            }
            ushort v1 = vb;

            // Same as ReadShort but narrowed to ushort, so FE FF gives 65534.
            v = (ushort)(v0 | (v1 << 8));

            return true;
        }

        /// <summary>
        /// Encoding.UTF8 substitutes replacement characters for invalid sequences instead of
        /// throwing, so any byte content decodes.
        /// </summary>
        public bool ReadString (out string v) {
            byte[] bytes;
            if (!ReadBytes (out bytes)) {
                v = null;
                return false;
            }
            v = Encoding.UTF8.GetString (bytes);
            return true;
        }
        /// <summary>
        /// Reads the 4-byte prefix written by Write(byte[]), then copies that many bytes into a new
        /// array.
        /// </summary>
        public bool ReadBytes(out byte[] bytes)
        {
            //先读取长度
            int len;
            if (!ReadInt(out len))
            {
                bytes = null;
                return false;
            }

            // If the prefix asks for more bytes than remain before the array's end, null is
            // returned, but the 4 prefix bytes stay consumed.
            if (!RSize(len))
            {
                bytes = null;
                return false;
            }

            bytes = new byte[len];
            Array.Copy(m_buff, m_readPos, bytes, 0, len);
            m_readPos += len;
            return true;
        }

        /**
         * @ 获取字节流.
         */
        public byte[] ToBytes()
        {
            // Returns a copy of bytes 0 to m_len, which later writes do not change.
            byte[] bytes = new byte[m_len];
            Array.Copy(m_buff, 0, bytes, 0, m_len);
            return bytes;
        }

        /**
         * @ 获取字节流.
         */
        public byte[] GetRefBytes(out int len)
        {
            // Returns the live backing array, not a copy. Only the first len bytes were written
            // since Reset, and later writes change what the caller sees.
            len = m_len;
            return m_buff;
        }

        /**
         * @prv.
         * @ 指针移动模式.
         */
        public enum SeekMode
        {
            Head /**< 头开始. */
            , Curr /**< 当前位置. */
            , Tail /**< 尾开始. */
        }


        /**
         * @ 移动写指针.
         * @param mode 指针移动模式.
         * @param offset 偏移量.可为负.
         */
        public void SeekWritePoint(SeekMode mode, int offset)
        {
            int pos;
            // Tail, and any value outside the enum, starts from m_len.
            switch (mode)
            {
                case SeekMode.Curr:
                    pos = m_writePos;
                    break;
                case SeekMode.Head:
                    pos = 0;
                    break;
                default:
                    pos = m_len;
                    break;
            }

            // The target is clamped to [0, m_len]. With m_len 10 and the cursor at 8, Curr +5
            // gives 13 and lands on 10; Head -3 lands on 0. The write cursor therefore never moves
            // past the furthest byte written.
            pos += offset;
            if (pos < 0)
            {
                pos = 0;
            }
            else if (pos > m_len)
            {
                pos = m_len;
            }
            m_writePos = pos;
        }

        /**
         * @ 移动读指针.
         * @param mode 指针移动模式.
         * @param offset 偏移量.可为负.
         */
        public void SeekReadPoint(SeekMode mode, int offset)
        {
            int pos;
            switch (mode)
            {
                case SeekMode.Curr:
                    pos = m_readPos;
                    break;
                case SeekMode.Head:
                    pos = 0;
                    break;
                default:
                    pos = m_len;
                    break;
            }

            // Same clamp to [0, m_len] as the write cursor, so before any write since Reset the
            // read cursor is pinned at 0.
            pos += offset;
            if (pos < 0)
            {
                pos = 0;
            }
            else if (pos > m_len)
            {
                pos = m_len;
            }
            m_readPos = pos;
        }

        /**
         * @ 字节流长度.
         */
        public int Length
        {
            get
            {
                return m_len;
            }
        }

        /**
         * @ 转换为调试字符串.
         */
        public override string ToString()
        {
            var vv = new StringBuilder();

            // Each byte is printed in lowercase hex with no padding or separator, so both 0A 10
            // and A1 00 print as "a10".
            for (var ci = 0; ci < m_len; ++ci)
            {
                vv.Append(Convert.ToString(m_buff[ci], 16));
            }

            return vv.ToString();
        }
    }
}
