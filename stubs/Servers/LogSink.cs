// Stands in for the remote-log server RemoteLogPlugin sends to (TCP, MibeVio's PacketEncoder_Bin frame: u32 length with the
// 21-byte header, u64 serial, u64 lid, u8 flag, little-endian; the body the QK-JSON {n:"RemoteLog", Type, Content, UserId, ZoneId}).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
    public class LogSink
    {
        const int HeadSize = 21;
        readonly ServerSettings mSettings;
        readonly Action<string> mKeep;
        TcpListener mListener;

        public LogSink(ServerSettings settings, Action<string> keep)
        {
            mSettings = settings;
            mKeep = keep;
        }

        public void Start()
        {
            mListener = new TcpListener(IPAddress.Parse(mSettings.Host), mSettings.LogPort);
            mListener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = mListener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    new Thread(() => Serve(c)) { IsBackground = true, Name = "LogSink link" }.Start();
                }
            }) { IsBackground = true, Name = "LogSink" }.Start();
        }

        public void Stop() { mListener.Stop(); }

        void Serve(TcpClient c)
        {
            using (c)
            {
                try
                {
                    NetworkStream stream = c.GetStream();
                    byte[] head = new byte[HeadSize];
                    while (ReadFull(stream, head))
                    {
                        uint len = BitConverter.ToUInt32(head, 0);
                        if (len < HeadSize) return;
                        byte[] body = new byte[len - HeadSize];
                        if (!ReadFull(stream, body)) return;
                        var m = new QK_JsonValue_Map();
                        if (!m.Parse(Encoding.UTF8.GetString(body)) || m.StrValue("n") != "RemoteLog") continue;
                        mKeep(string.Format("log {0} {1}/{2}: {3}", m.StrValue("Type"), m.StrValue("UserId"), m.StrValue("ZoneId"), m.StrValue("Content")));
                    }
                }
                catch (Exception ex) { Console.WriteLine("log: " + ex.Message); }
            }
        }

        static bool ReadFull(NetworkStream stream, byte[] buff)
        {
            for (int got = 0; got < buff.Length; )
            {
                int n = stream.Read(buff, got, buff.Length - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }
    }
}
