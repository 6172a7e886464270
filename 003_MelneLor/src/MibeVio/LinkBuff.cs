/*
 * A fixed 1024-byte chunk with a read position and a fill length: bytes between them are unread
 * data, and the rest is free space for receiving. Data is written into the free tail and committed
 * with Append, consumed with _UseBuf, and Dispose hands the chunk back to the pool that issued it.
 */
using System;

namespace MibeVio
{
    public class LinkBuff : IDisposable {
        public const int BUFF_SIZE = 1024;
        int m_ReadPos;

        int m_Len;
        byte[] buffer = new byte[BUFF_SIZE];

        IBuffPool m_OwnerPool;

        public LinkBuff (IBuffPool ownerPool) {
            m_OwnerPool = ownerPool;
        }

        public void Reset (IBuffPool ownerPool) {
            m_OwnerPool = ownerPool;
            // Keeps the array, so a reused chunk still holds its old bytes, but none of them count
            // as data.
            m_ReadPos = m_Len = 0;
        }

        public void GetRecvBuf (out int startIndex, out int len) {
            startIndex = m_Len;
            len = buffer.Length - m_Len;
        }

        //获取可读的数据区
        public void GetReadBuf (out int startIndex, out int len) {
            startIndex = m_ReadPos;
            len = m_Len - m_ReadPos;
        }

        //获取可发送的数据区
        public void GetSendBuf (out int startIndex, out int len) {
            startIndex = m_ReadPos;
            len = m_Len - m_ReadPos;
        }

        /// <summary>
        /// Commits len bytes already written into the free tail. Past capacity the length is capped
        /// at 1024 and false is returned.
        /// </summary>
        public bool Append (int len) {
            m_Len += len;
            if (m_Len > buffer.Length) {
                m_Len = buffer.Length;
                return false;
            }
            return true;
        }

        /// <summary>
        /// All or nothing: a copy that does not fit whole is refused and nothing is written.
        /// </summary>
        public bool Append (byte[] buf, int offset, int len) {
            int startindex, canWrite;
            GetRecvBuf (out startindex, out canWrite);
            if (canWrite < 1) {
                return false;
            }
            if (len > canWrite) {
                return false;
            }
            if (len > 0) {
                Array.Copy (buf, offset, this.buffer, startindex, len);
                m_Len += len;
            }
            return true;
        }

        public int GetReadPos () {
            return m_ReadPos;
        }

        public int GetCountLen () {
            return m_Len;
        }

        public byte[] GetBuf () {
            return buffer;
        }
        //将有效数据移动到最前端
        public void _removeOverdueMsg () {
            //没有任何一个字节被处理则直接返回
            if (m_ReadPos <= 0) {
                return;
            }

            // Example: read position 300 and length 500 move bytes 300 to 499 down to 0 to 199,
            // leaving length 200 and read position 0.
            int indx = 0;
            for (int n = this.m_ReadPos; n < this.m_Len; ++n) {
                buffer[indx++] = buffer[n];
            }

            m_Len -= m_ReadPos;
            m_ReadPos = 0;
        }

        public bool _UseBuf (int len) {
            if (len < 0) {
                return false;
            }
            // Asking for more than is unread marks everything as read and returns false.
            if (m_ReadPos + len > m_Len) {
                m_ReadPos = m_Len;
                return false;
            }

            m_ReadPos += len;

            return true;
        }

        public void Dispose () {
            // Only the first call returns the chunk; after that it has no owner.
            if (m_OwnerPool != null) {
                m_OwnerPool.Remove (this);
                m_OwnerPool = null;
            }
        }
    }

}
