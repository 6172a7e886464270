/*
 * Growable byte buffer with separate read and write cursors. Integers are stored little-endian,
 * and strings and byte blocks carry a 4-byte length prefix. Writes grow the storage through WSize,
 * and m_len records the furthest byte written. Reads check RSize and return false instead of
 * throwing when data runs out. Seeks clamp both cursors to [0, m_len].
 */
using System;
using System.Text;

namespace MonoEX
{
	public class ByteArray
	{
		public enum SeekMode
		{
			Head,
			Curr,
			Tail
		}

		/// <summary>
		/// Array length is capacity, not content; m_len holds the content length.
		/// </summary>
		private byte[] m_buff = new byte[8];
		private int m_writePos;
		private int m_readPos;
		/// <summary>
		/// Highest write position reached; moving the write cursor back and rewriting never reduces
		/// it.
		/// </summary>
		private int m_len;

		public ByteArray ()
		{
		}

		/// <summary>
		/// Copies bytes with no length prefix. The write cursor ends after them and the read cursor
		/// stays at 0.
		/// </summary>
		public ByteArray (byte[] bytes)
		{
			WSize (bytes.Length);
			Array.Copy (bytes, 0, m_buff, m_writePos, bytes.Length);
			m_writePos += bytes.Length;
			if (m_writePos > m_len) {
				m_len = m_writePos;
			}
		}

		public ByteArray (byte[] bytes, int startIndex, int count)
		{
			WSize (count);
			Array.Copy (bytes, startIndex, m_buff, m_writePos, count);
			m_writePos += count;
			if (m_writePos > m_len) {
				m_len = m_writePos;
			}
		}

		public void WriteByte (byte v)
		{
			WSize (1);
			m_buff [m_writePos] = v;
			m_writePos ++;
			if (m_writePos > m_len) {
				m_len = m_writePos;
			}
		}

		/// <summary>
		/// Lowest byte first: 0x01020304 is written as 04 03 02 01.
		/// </summary>
		public void WriteInt (int v)
		{
			this.WriteByte ((byte)(v & 0x000000FF));
			this.WriteByte ((byte)((v & 0x0000FF00) >> 8));
			this.WriteByte ((byte)((v & 0x00FF0000) >> 16));
			this.WriteByte ((byte)((v & 0xFF000000) >> 24));
		}

		/// <summary>
		/// Byte order comes from BitConverter and so follows the platform; ReadFloat reverses it
		/// with the same rule.
		/// </summary>
		public void WriteFloat (float v)
		{
			byte[] bytes = BitConverter.GetBytes (v);

			this.WriteByte (bytes [0]);
			this.WriteByte (bytes [1]);
			this.WriteByte (bytes [2]);
			this.WriteByte (bytes [3]);
		}

		public void WriteUInt (uint v)
		{
			this.WriteByte ((byte)(v & 0x000000FF));
			this.WriteByte ((byte)((v & 0x0000FF00) >> 8));
			this.WriteByte ((byte)((v & 0x00FF0000) >> 16));
			this.WriteByte ((byte)((v & 0xFF000000) >> 24));
		}

		public void WriteShort (short v)
		{
			this.WriteByte ((byte)(v & 0xFF));
			this.WriteByte ((byte)((v & 0xFF00) >> 8));
		}

		public void WriteUShort (ushort v)
		{
			this.WriteByte ((byte)(v & 0xFF));
			this.WriteByte ((byte)((v & 0xFF00) >> 8));
		}

		public void WriteString (string v)
		{
			byte[] bytes = UTF8Encoding.UTF8.GetBytes (v);
			WriteBytes (bytes);
		}

		/// <summary>
		/// Length prefix first: writing bytes 61 62 produces 02 00 00 00 61 62, and
		/// WriteString("ab") gives the same result.
		/// </summary>
		public void WriteBytes (byte[] bytes)
		{
			WriteInt (bytes.Length);
			WSize (bytes.Length);
			Array.Copy (bytes, 0, m_buff, m_writePos, bytes.Length);
			m_writePos += bytes.Length;
			if (m_writePos > m_len) {
				m_len = m_writePos;
			}
		}

		public void WriteBytes (byte[] bytes, int index, int count)
		{
			WriteInt (count);
			WSize (count);
			Array.Copy (bytes, index, m_buff, m_writePos, count);
			m_writePos += count;
			if (m_writePos > m_len) {
				m_len = m_writePos;
			}
		}

		/// <summary>
		/// Capacity at least doubles. With 8 bytes, writePos 6 and size 5, the need is 11 and the
		/// new size is max(16, 11) = 16. Copying m_len bytes keeps all content.
		/// </summary>
		private void WSize (int size)
		{
			int needSize = m_writePos + size;
			if (needSize > m_buff.Length) {
				byte[] newBuff = new byte[Math.Max (m_buff.Length * 2, needSize)];
				Array.Copy (m_buff, 0, newBuff, 0, m_len);
				m_buff = newBuff;
			}
		}

		/// <summary>
		/// True only if size bytes remain between the read cursor and m_len.
		/// </summary>
		private bool RSize (int size)
		{
			return m_readPos + size <= m_len;
		}

		public bool ReadByte (out byte v)
		{
			if (!this.RSize (1)) {
				v = 0;
				return false;
			}
			v = m_buff [m_readPos];
			m_readPos ++;
			return true;
		}

		/// <summary>
		/// Bytes are taken one at a time, so a read that fails partway has already moved the cursor
		/// past the bytes it consumed.
		/// </summary>
		public bool ReadInt (out int v)
		{
			byte o1;
			if (!ReadByte (out o1)) {
				v = 0;
				return false;
			}

			byte o2;
			if (!ReadByte (out o2)) {
				v = 0;
				return false;
			}

			byte o3;
			if (!ReadByte (out o3)) {
				v = 0;
				return false;
			}

			byte o4;
			if (!ReadByte (out o4)) {
				v = 0;
				return false;
			}

			v = (int)o1 + ((int)o2 << 8) + ((int)o3 << 16) + ((int)o4 << 24);
			return true;
		}
		public bool ReadFloat (out float v)
		{
			byte[] buffer = new byte[4];

			if (!ReadByte (out buffer [0])) {
				v = 0;
				return false;
			}
			if (!ReadByte (out buffer [1])) {
				v = 0;
				return false;
			}
			if (!ReadByte (out buffer [2])) {
				v = 0;
				return false;
			}
			if (!ReadByte (out buffer [3])) {
				v = 0;
				return false;
			}

			v = BitConverter.ToSingle (buffer, 0);
			return true;
		}
		public bool ReadUInt (out uint v)
		{
			byte o1;
			if (!ReadByte (out o1)) {
				v = 0;
				return false;
			}

			byte o2;
			if (!ReadByte (out o2)) {
				v = 0;
				return false;
			}

			byte o3;
			if (!ReadByte (out o3)) {
				v = 0;
				return false;
			}

			byte o4;
			if (!ReadByte (out o4)) {
				v = 0;
				return false;
			}

			v = (uint)o1 + ((uint)o2 << 8) + ((uint)o3 << 16) + ((uint)o4 << 24);
			return true;
		}

		public bool ReadShort (out short v)
		{
			byte o1;
			if (!ReadByte (out o1)) {
				v = 0;
				return false;
			}
			byte o2;
			if (!ReadByte (out o2)) {
				v = 0;
				return false;
			}
			// The cast keeps the sign: bytes FF FF give 65535, which becomes -1.
			v = (short)((int)o1 + ((int)o2 << 8));
			return true;
		}

		public bool ReadUShort (out ushort v)
		{
			byte o1;
			if (!ReadByte (out o1)) {
				v = 0;
				return false;
			}
			byte o2;
			if (!ReadByte (out o2)) {
				v = 0;
				return false;
			}
			v = (ushort)((int)o1 + ((int)o2 << 8));
			return true;
		}

		public bool ReadString (out string v)
		{
			byte[] bytes;
			if (!ReadBytes (out bytes)) {
				v = null;
				return false;
			}
			v = UTF8Encoding.UTF8.GetString (bytes);
			return true;
		}

		/// <summary>
		/// Reads the 4-byte length, then fails without copying if fewer bytes than that remain.
		/// </summary>
		public bool ReadBytes (out byte[] bytes)
		{
			int len;
			if (!ReadInt (out len)) {
				bytes = null;
				return false;
			}
			if (!RSize (len)) {
				bytes = null;
				return false;
			}

			bytes = new byte[len];
			Array.Copy (m_buff, m_readPos, bytes, 0, len);
			m_readPos += len;
			return true;
		}

		public byte[] ToBytes ()
		{
			byte[] buff = new byte[m_len];
			Array.Copy (m_buff, 0, buff, 0, m_len);
			return buff;
		}

		/// <summary>
		/// Returns the internal array, which may be longer than len and is replaced when the buffer
		/// grows; callers should use only len bytes and should not keep it across writes.
		/// </summary>
		public byte[] GetRefBytes (out int len)
		{
			len = m_len;
			return m_buff;
		}

		/// <summary>
		/// Tail seeks from m_len. The result is clamped, so Head with offset -3 gives 0, and any
		/// position past m_len stops at m_len.
		/// </summary>
		public void SeekWritePoint (SeekMode mode, int offset)
		{
			int basePoint;
			switch (mode) {
			case SeekMode.Curr:
				basePoint = m_writePos;
				break;
			case SeekMode.Head:
				basePoint = 0;
				break;
			default:
				basePoint = m_len;
				break;
			}
			basePoint += offset;
			if (basePoint < 0)
				basePoint = 0;
			else if (basePoint > m_len)
				basePoint = m_len;
			this.m_writePos = basePoint;
		}

		public void SeekReadPoint (SeekMode mode, int offset)
		{
			int basePoint;
			switch (mode) {
			case SeekMode.Curr:
				basePoint = m_readPos;
				break;
			case SeekMode.Head:
				basePoint = 0;
				break;
			default:
				basePoint = m_len;
				break;
			}
			basePoint += offset;
			if (basePoint < 0)
				basePoint = 0;
			else if (basePoint > m_len)
				basePoint = m_len;
			this.m_readPos = basePoint;
		}

		public int Length {
			get {
				return m_len;
			}
		}

		/// <summary>
		/// Each byte becomes unpadded hex, so bytes 0A 01 print as "a1".
		/// </summary>
		public override string ToString ()
		{
			StringBuilder buf = new StringBuilder ();
			for (int i = 0; i < m_len; i++) {
				buf.Append (Convert.ToString (m_buff [i], 16));
			}
			return buf.ToString ();
		} 
	}
}
