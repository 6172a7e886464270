/*
 * Tracks connected TcpClient objects for a server, each wrapped in a RecvStateObject that carries
 * its receive buffer. Objects are indexed both in a set and by a uid assigned on Add. Every member
 * locks m_Clients, so the set and the dictionary change together.
 */
using System.Net.Sockets;
using System.Collections.Generic;

namespace MonoEX
{
    class SafeUserManage
    {
        public class RecvStateObject
        {
            public const int BufferSize = 32768;
            public byte[] buffer = new byte[BufferSize];
            public int buflen;//当前数据量

            public int readPos;
            
            public TcpClient client;

            public ulong uid;

            /// <summary>
            /// Moves unread bytes to the front: buflen 100 with readPos 60 copies 40 bytes to index
            /// 0, leaving buflen 40 and readPos 0.
            /// </summary>
            public void Cut()
            {
                if (this.readPos == 0)
                {
                    return;
                }

                for (int i = this.readPos; i < this.buflen;i++ )
                {
                    this.buffer[i - this.readPos] = this.buffer[i];
                }
                this.buflen -= this.readPos;
                this.readPos = 0;
            }
        }




        private ulong m_uidseed = 1000;
        HashSet<RecvStateObject> m_Clients = new HashSet<RecvStateObject>();
        Dictionary<ulong, RecvStateObject> m_ClientsIndexByUID = new Dictionary<ulong, RecvStateObject>();
        public TcpClient GetClientByUID(ulong uid)
        {
            lock (m_Clients)
            {
                if (this.m_ClientsIndexByUID.ContainsKey(uid) == false)
                {
                    return null;
                }
                return m_ClientsIndexByUID[uid].client;
            }
        }
        public void Add(RecvStateObject obj)
        {
            lock (m_Clients)
            {
                // uids come from a counter that starts at 1000 and rises by one on each Add.
                obj.uid = m_uidseed++;
                this.m_Clients.Add(obj);
                this.m_ClientsIndexByUID.Add(obj.uid, obj);
            }
        }
        public void Remove(RecvStateObject obj)
        {
            lock (m_Clients)
            {
                // Remove(obj) closes the socket, while Remove(uid) does not.
                obj.client.Close();
                this.m_Clients.Remove(obj);
                this.m_ClientsIndexByUID.Remove(obj.uid);
            }
        }

        /// <summary>
        /// Closes every socket and clears both indexes, then calls Event_Close once per uid while
        /// still holding the lock.
        /// </summary>
        public void RemoveAll(TcpIPServer.OnClose Event_Close)
        {
            lock (m_Clients)
            {
                List<ulong> removes = new List<ulong>();
                foreach (var d in this.m_ClientsIndexByUID)
                {

                    removes.Add(d.Key);
                    d.Value.client.Close();//关闭连接 

                }
                this.m_Clients.Clear();
                this.m_ClientsIndexByUID.Clear();

                foreach (ulong d in removes)
                {
                    Event_Close(d);
                }
            }
        }
        public void Remove(ulong uid)
        {
            lock (m_Clients)
            {
                // The dictionary indexer throws KeyNotFoundException for an unknown uid.
                this.m_Clients.Remove(this.m_ClientsIndexByUID[uid]);
                this.m_ClientsIndexByUID.Remove(uid);
            }
        }

    }
}
