// Stands in for the guild-war fight server (UDP, FightUdpNet): a join datagram (roomId u16, unitIndex u16, linkCode u32,
// little-endian) puts its sender in the room and is answered BuildLinkOK; an UploadPosition (rY, x, y, z, speed) goes to
// the others in the room as UpdatePosition with the sender's unit index, and back to the sender as BackPosition.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FightLibrary;

namespace Servers
{
    public class FightServer
    {
        class Member
        {
            public ushort Room;
            public ushort Unit;
            public IPEndPoint Address;
        }

        const int JoinSize = 8;
        readonly ServerSettings mSettings;
        readonly Dictionary<string, Member> mMembers = new Dictionary<string, Member>();
        UdpClient mSocket;

        public FightServer(ServerSettings settings) { mSettings = settings; }

        public void Start()
        {
            mSocket = new UdpClient(new IPEndPoint(IPAddress.Parse(mSettings.Host), mSettings.FightPort));
            new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] data;
                    try { data = mSocket.Receive(ref from); }
                    catch (ObjectDisposedException) { return; }
                    catch (SocketException) { continue; }
                    try { OnDatagram(from, data); }
                    catch (Exception ex) { Console.WriteLine("fight: " + ex.Message); }
                }
            }) { IsBackground = true, Name = "FightServer" }.Start();
        }

        public void Stop() { mSocket.Close(); }

        void OnDatagram(IPEndPoint from, byte[] data)
        {
            var br = new BinaryReader(new MemoryStream(data));
            Member m;
            if (data.Length == JoinSize)
            {
                m = new Member { Room = br.ReadUInt16(), Unit = br.ReadUInt16(), Address = from };
                lock (mMembers) mMembers[from.ToString()] = m;
                Console.WriteLine("fight: unit {0} joined room {1}", m.Unit, m.Room);
                Reply(from, (ushort)UdpMessageType.BuildLinkOK, new byte[0]);
                return;
            }
            lock (mMembers) if (!mMembers.TryGetValue(from.ToString(), out m)) return;
            if ((UdpMessageType)br.ReadUInt16() != UdpMessageType.UploadPosition) return;
            byte[] move = br.ReadBytes(20);
            if (move.Length != 20) return;
            byte[] withId = new byte[22];
            BitConverter.GetBytes(m.Unit).CopyTo(withId, 0);
            move.CopyTo(withId, 2);
            List<Member> room;
            lock (mMembers) room = new List<Member>(mMembers.Values);
            foreach (Member other in room)
            {
                if (other.Room != m.Room) continue;
                if (other == m) Reply(other.Address, (ushort)UdpMessageType.BackPosition, move);
                else Reply(other.Address, (ushort)UdpMessageType.UpdatePosition, withId);
            }
        }

        void Reply(IPEndPoint to, ushort op, byte[] body)
        {
            byte[] buff = new byte[2 + body.Length];
            BitConverter.GetBytes(op).CopyTo(buff, 0);
            body.CopyTo(buff, 2);
            mSocket.Send(buff, buff.Length, to);
        }
    }
}
