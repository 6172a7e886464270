/*
 * Joins pooled 1024-byte LinkBuff chunks into one growing byte stream for received data. Incoming
 * bytes fill the last chunk and spill into new ones. PeekU32 looks at the next four bytes across
 * chunk boundaries without consuming them, while Read and Cut consume a packet from the front and
 * return emptied chunks to the pool. BuffPool is the shared free list the chunks come from and go
 * back to.
 */
using System.Linq;
using System;
using System.Collections.Generic;

namespace MibeVio
{
    public class BigLinkBuff : IDisposable {
        private List<LinkBuff> m_Buffs = new List<LinkBuff> ();
        private IBuffPool m_BuffPool;

        public BigLinkBuff (IBuffPool buffPool) {
            m_BuffPool = buffPool;
        }

        /// <summary>
        /// Always yields a non-empty free region: if there are no chunks, or the last one is full,
        /// a new chunk is taken from the pool.
        /// </summary>
        public void GetRecvBuf (out byte[] buff, out int startIndex, out int len) {
            if (m_Buffs.Count < 1) {
                LinkBuff nnb = m_BuffPool.New ();
                m_Buffs.Add (nnb);
            }
            while (true) {
                int last = m_Buffs.Count - 1;
                LinkBuff nb = m_Buffs[last];
                nb.GetRecvBuf (out startIndex, out len);
                if (len <= 0) {
                    LinkBuff nnb = m_BuffPool.New ();
                    m_Buffs.Add (nnb);
                    continue;
                }
                buff = nb.GetBuf ();
                break;
            }
        }

        /// <summary>
        /// Example: 1500 bytes into an empty stream fill one chunk with 1024 bytes and a second
        /// with 476.
        /// </summary>
        public void Append (byte[] buff, int offset, int size) {
            while (size > 0) {
                byte[] nb;
                int startIndex, nLen;
                GetRecvBuf (out nb, out startIndex, out nLen);
                int wLen = Math.Min (nLen, size);
                Array.Copy (buff, offset, nb, startIndex, wLen);
                offset += wLen;
                size -= wLen;

                // Commits to the last chunk, which is the one GetRecvBuf just returned.
                Append (wLen);
            }
        }

        public bool Append (int len) {
            int lastIndex = m_Buffs.Count - 1;
            if (lastIndex < 0) {
                return false;
            }
            LinkBuff nb = m_Buffs[lastIndex];
            return nb.Append (len);
        }

        /// <summary>
        /// BitConverter decodes in the platform byte order. Example: if the first chunk holds 3
        /// unread bytes and the next holds 5, the 3 are staged in TempBuff4 and 1 more is taken
        /// from the next chunk. Fewer than 4 readable bytes in total returns false with 0.
        /// </summary>
        public bool PeekU32 (out UInt32 value) {
            int offset = 0;
            for (int n = 0; n < m_Buffs.Count; ++n) {
                int startIndex, len;
                m_Buffs[n].GetReadBuf (out startIndex, out len);
                if (offset > 0) {
                    int toTake = Math.Min (4 - offset, len);
                    for (int j = 0; j < toTake; j++) {
                        NetModelPublic.TempBuff4[offset + j] = m_Buffs[n].GetBuf () [startIndex + j];
                    }
                    offset += toTake;
                    if (offset == 4) {
                        value = BitConverter.ToUInt32 (NetModelPublic.TempBuff4, 0);
                        return true;
                    }
                } else {
                    if (len >= 4) {
                        value = BitConverter.ToUInt32 (m_Buffs[n].GetBuf (), startIndex);
                        return true;
                    }
                    if (len > 0) {
                        for (int x = 0; x < len; ++x) {
                            NetModelPublic.TempBuff4[x] = m_Buffs[n].GetBuf () [startIndex + x];
                        }
                        offset += len;
                    }
                }
            }
            value = 0;
            return false;
        }

        //读取一个包需要的数据到公共buff
        public void Read (int len) {
            // Copies the next len bytes into the shared NetModelPublic.RecvBuff, overwriting what
            // it held, and sets RecvBuffLen. Fully read chunks go back to the pool; a partly read
            // one only advances.
            NetModelPublic.RecvBuffLen = 0;
            int recordLen = 0;
            while (m_Buffs.Count > 0 && len > 0) {
                int startIndex, canReadLen;
                LinkBuff fb = m_Buffs[0];
                fb.GetReadBuf (out startIndex, out canReadLen);
                int rLen = Math.Min (len, canReadLen);
                // Throws before copying once the packet would exceed RecvBuff.
                if (recordLen + rLen > NetModelPublic.RecvBuff.Length) {
                    throw new Exception ("packet too large!");
                }
                Array.Copy (fb.GetBuf (), startIndex, NetModelPublic.RecvBuff, recordLen, rLen);
                NetModelPublic.RecvBuffLen += rLen;
                if (rLen == canReadLen) {
                    m_BuffPool.Remove (fb);
                    m_Buffs.RemoveAt (0);
                } else {
                    fb._UseBuf (rLen);
                }
                // Subtracting the whole readable length differs from rLen only on the final pass,
                // where it takes len to zero or below and ends the loop.
                len -= canReadLen;
                recordLen += canReadLen;
            }

            // A stream shorter than len throws only after the available bytes have been consumed.
            if (len > 0) {
                throw new Exception ("packet length deficiency!");
            }
        }

        //读取一个包需要的数据
        public void Cut (int len) {
            // Consumes len bytes the same way Read does, but without copying them anywhere.
            while (m_Buffs.Count > 0 && len > 0) {
                int startIndex, canReadLen;
                LinkBuff fb = m_Buffs[0];
                fb.GetReadBuf (out startIndex, out canReadLen);
                int rLen = Math.Min (len, canReadLen);
                if (rLen == canReadLen) {
                    m_BuffPool.Remove (fb);
                    m_Buffs.RemoveAt (0);
                } else {
                    fb._UseBuf (rLen);
                }
                len -= canReadLen;
            }

            if (len > 0) {
                throw new Exception ("packet length deficiency!");
            }
        }

        public int ReadSize {
            get {
                // Sums the unread bytes of every chunk.
                int retv = 0;
                for (int n = 0; n < m_Buffs.Count; ++n) {
                    int startIndex, canReadLen;
                    m_Buffs [n].GetReadBuf (out startIndex, out canReadLen);
                    retv += canReadLen;
                }

                return retv;
            }
        }

        public bool ExistContent {
            get {
                for (int n = 0; n < m_Buffs.Count; ++n) {
                    int startIndex, canReadLen;
                    m_Buffs [n].GetReadBuf (out startIndex, out canReadLen);
                    if (canReadLen > 0) {
                        return true;
                    }
                }
                return false;
            }
        }

        public void Dispose () {
            // Returns every chunk to the pool; the stream stays usable and takes new chunks on the
            // next receive.
            for (int n = 0; n < m_Buffs.Count; ++n) {
                m_BuffPool.Remove (m_Buffs[n]);
            }
            m_Buffs.Clear ();
        }

        /// <summary>
        /// Removes the front chunk without returning it to the pool; the caller then owns it and
        /// can put it back with LinkToFront.
        /// </summary>
        public LinkBuff DetachFront () {
            if (m_Buffs.Count < 1) {
                return null;
            }
            LinkBuff retv = m_Buffs[0];
            m_Buffs.RemoveAt (0);
            return retv;
        }

        public void LinkToFront (LinkBuff bf) {
            m_Buffs.Insert (0, bf);
        }
    }

    class BuffPool : NSSingletonAuto<BuffPool>, IBuffPool {
        private List<LinkBuff> m_Buffs = new List<LinkBuff> ();
        private int m_MaxCacheCount = 1000;

        public BuffPool () {
        }

        /// <summary>
        /// Reuses the oldest cached chunk when there is one, resetting it to this pool; otherwise
        /// allocates a new one.
        /// </summary>
        public LinkBuff New () {
            if (m_Buffs.Count > 0) {
                LinkBuff retv = m_Buffs[0];
                m_Buffs.RemoveAt (0);
                retv.Reset (this);
                return retv;
            }
            return new LinkBuff (this);
        }

        public void Remove (LinkBuff buf) {
            // Clears the owner so that a later Dispose on the chunk does nothing, then caches it;
            // beyond 1000 cached chunks the oldest is dropped.
            buf.Reset (null);
            m_Buffs.Add (buf);
            if (m_Buffs.Count > m_MaxCacheCount) {
                m_Buffs.RemoveAt (0);
            }
        }
    }
}
