// Stands in for the game server (TCP, the QKNode frame of NMCoder_QKNode as QKNodeClient and GameNetService speak it):
// the soft-connect handshake (_cl -> _recl, _rl -> _rerl), UserLogin -> ReUserLogin with a token, Gguide/Sguide keeping
// the player's lesson progress, LoadPlayerArchive, and a _Sync push of the player object (at login and after Sguide).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MonoEX;

namespace Servers
{
    public class GameServer
    {
        /// <summary>What the server knows of one player, kept across links.</summary>
        class Player
        {
            public string UserId;
            public string Name;
            public long CreateTime = DateTime.Now.ToFileTime();
            public string GuideFinish = "0";
            public string GuideCurrent = "0";
        }

        /// <summary>One soft connection (its uid and relink pass), which outlives the TCP link it came on.</summary>
        class Session
        {
            public ulong Uid;
            public string Pass;
            public int LastUplinkSerial = -1;
            public int NextDownlinkSerial = 1;
            public Player Player;
            public Link Link;
            public readonly List<KeyValuePair<int, byte[]>> Sent = new List<KeyValuePair<int, byte[]>>();
        }

        class Link
        {
            public TcpClient Client;
            public NetworkStream Stream;
            public Session Session;
        }

        const int KeptPackets = 5;

        readonly ServerSettings mSettings;
        readonly NMCoder_QKNode mCoder = new NMCoder_QKNode();
        readonly Dictionary<ulong, Session> mSessions = new Dictionary<ulong, Session>();
        readonly Dictionary<string, Player> mPlayers = new Dictionary<string, Player>();
        readonly Random mRandom = new Random();
        TcpListener mListener;
        ulong mNextUid = 1;

        public GameServer(ServerSettings settings) { mSettings = settings; }

        /// <summary>The account check a login goes through: the account centre's user id and token.</summary>
        public Func<string, string, bool> CheckUser = (id, token) => false;

        public void Start()
        {
            mListener = new TcpListener(IPAddress.Parse(mSettings.Host), mSettings.GamePort);
            mListener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = mListener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    var link = new Link { Client = c, Stream = c.GetStream() };
                    new Thread(() => Serve(link)) { IsBackground = true, Name = "GameServer link" }.Start();
                }
            }) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            mListener.Stop();
            lock (this) foreach (var s in mSessions.Values) if (s.Link != null) s.Link.Client.Close();
        }

        void Serve(Link link)
        {
            byte[] buff = new byte[64 * 1024];
            int len = 0;
            try
            {
                while (true)
                {
                    if (len == buff.Length) Array.Resize(ref buff, buff.Length * 2);
                    int n = link.Stream.Read(buff, len, buff.Length - len);
                    if (n <= 0) break;
                    len += n;
                    int offset = 0;
                    byte[] body;
                    uint used;
                    object[] pm;
                    while (mCoder.Decoding(buff, (uint)offset, (uint)(len - offset), out body, out used, out pm))
                    {
                        offset += (int)used;
                        uint lid;
                        int serial;
                        byte flag;
                        NMCoder_QKNode.ParseDecodingParam(pm, out lid, out serial, out flag);
                        lock (this)
                        {
                            if (flag == 255) OnControl(link, body);
                            else OnRequest(link, serial, flag, body);
                        }
                    }
                    Buffer.BlockCopy(buff, offset, buff, 0, len - offset);
                    len -= offset;
                }
            }
            catch (Exception ex) { Console.WriteLine("game: link closed: " + ex.Message); }
            link.Client.Close();
        }

        void OnControl(Link link, byte[] body)
        {
            // QKNodeClient writes its control messages as a keyed QK-JSON array ["n":"_cl",...].
            var arr = new QK_JsonValue_Array();
            arr.Parse(Encoding.UTF8.GetString(body));
            var m = new QK_JsonValue_Map();
            foreach (var kv in arr) m.addValue(kv.Key, kv.Value);
            var reply = new QK_JsonValue_Map();
            switch (m.StrValue("n"))
            {
                case "_cl":
                    var s = new Session { Uid = mNextUid++, Pass = mRandom.Next().ToString("x8"), Link = link };
                    mSessions[s.Uid] = s;
                    link.Session = s;
                    reply.addStrValue("n", "_recl");
                    reply.addStrValue("p", s.Pass);
                    reply.addStrValue("u", s.Uid.ToString());
                    SendControl(link, reply);
                    break;
                case "_rl":
                    Session old;
                    ulong uid;
                    bool ok = ulong.TryParse(m.StrValue("u"), out uid) && mSessions.TryGetValue(uid, out old) && old.Pass == m.StrValue("p");
                    reply.addStrValue("n", "_rerl");
                    reply.addStrValue("isok", ok ? "1" : "0");
                    if (!ok) { SendControl(link, reply); break; }
                    old = mSessions[uid];
                    old.Link = link;
                    link.Session = old;
                    reply.addStrValue("s", old.LastUplinkSerial.ToString());
                    SendControl(link, reply);
                    // Whatever the client missed goes again, then the end mark lets it resend its own.
                    int seen;
                    int.TryParse(m.StrValue("s"), out seen);
                    foreach (var kp in old.Sent) if (kp.Key > seen) Write(link, kp.Value, NMCoder_QKNode.MakeCodingParam(uint.MaxValue, 0, kp.Key));
                    var end = new QK_JsonValue_Map();
                    end.addStrValue("n", "_downlinkPacketEnd");
                    SendControl(link, end);
                    break;
            }
        }

        void OnRequest(Link link, int serial, byte router, byte[] body)
        {
            Session s = link.Session;
            if (s == null) return;
            // A packet resent after a relink that already arrived is dropped.
            if (serial <= s.LastUplinkSerial) return;
            s.LastUplinkSerial = serial;

            string text = Encoding.UTF8.GetString(body);
            if (text.StartsWith("_NoEn")) text = text.Substring(5);
            var req = new QK_JsonValue_Map();
            req.Parse(CSafe.Decrypt(text, mSettings.SceneGameID_S, mSettings.SceneGameName_S.ToCharArray()));
            string name = req.StrValue("n");
            Console.WriteLine("game: {0} (router {1})", name, router);

            var reply = new QK_JsonValue_Map();
            reply.addStrValue("n", "Re" + name);
            Player p = s.Player;
            switch (name)
            {
                case "UserLogin":
                    var user = new QK_JsonValue_Map();
                    if (!user.Parse(req.StrValue("User") ?? "") || !CheckUser(user.StrValue("UserId"), user.StrValue("Token")))
                    {
                        reply.addStrValue("r", "1");
                        break;
                    }
                    string id = user.StrValue("UserId");
                    if (!mPlayers.TryGetValue(id, out p))
                        mPlayers[id] = p = new Player { UserId = id, Name = user.StrValue("Account") };
                    s.Player = p;
                    reply.addStrValue("r", "0");
                    reply.addStrValue("Token", Guid.NewGuid().ToString("N"));
                    Push(s, "ReUserLogin", reply);
                    Push(s, "_Sync", PlayerSync(p));
                    return;
                case "Gguide":
                case "Sguide":
                case "LoadPlayerArchive":
                    if (p == null) { reply.addStrValue("r", "1"); break; }
                    if (name == "Sguide")
                    {
                        long finish, cur;
                        if (!long.TryParse(req.StrValue("GJD"), out finish) || !long.TryParse(req.StrValue("GCurr"), out cur)) { reply.addStrValue("r", "1"); break; }
                        p.GuideFinish = finish.ToString();
                        p.GuideCurrent = cur.ToString();
                    }
                    reply.addStrValue("r", "0");
                    if (name == "LoadPlayerArchive") reply.addValue("d", PlayerObject(p));
                    else
                    {
                        reply.addStrValue("GJD", p.GuideFinish);
                        reply.addStrValue("GCurr", p.GuideCurrent);
                    }
                    break;
                default:
                    // A request this server has no handler for gets its reply name with a failing result.
                    reply.addStrValue("r", "-1");
                    break;
            }
            Push(s, "Re" + name, reply);
            // Saved progress may change the player object (Probie): the change is pushed as a _Sync.
            if (name == "Sguide" && reply.StrValue("r") == "0") Push(s, "_Sync", PlayerSync(p));
        }

        QK_JsonValue_Map PlayerObject(Player p)
        {
            var ply = new QK_JsonValue_Map();
            ply.addStrValue("uid", p.UserId);
            ply.addStrValue("Name", p.Name ?? p.UserId);
            ply.addStrValue("Level", "1");
            ply.addStrValue("FaceIndex", "1");
            ply.addStrValue("CZLJCS", "0");
            ply.addStrValue("CreateT", p.CreateTime.ToString());
            // The lessons' checks: past the first lesson (the one the client counts as finished when Probie is 1), clouds, the top stage.
            ply.addStrValue("Probie", (long.Parse(p.GuideFinish) & 1).ToString());
            ply.addStrValue("CloudR", "0");
            ply.addStrValue("gktop", "0");
            return ply;
        }

        /// <summary>The player object as OOSyncClient reads it: sid 0, server time, d.ply, first sync over.</summary>
        QK_JsonValue_Map PlayerSync(Player p)
        {
            var m = new QK_JsonValue_Map();
            m.addStrValue("n", "_Sync");
            m.addStrValue("sid", "0");
            m.addStrValue("tm", DateTime.Now.ToFileTime().ToString());
            var d = new QK_JsonValue_Map();
            d.addValue("ply", PlayerObject(p));
            m.addValue("d", d);
            m.addStrValue("f", "1");
            return m;
        }

        /// <summary>One downlink packet: GZip of a QK-JSON array {name: CSafe text under the SceneGame*_X keys}.</summary>
        void Push(Session s, string name, QK_JsonValue_Map payload)
        {
            Console.WriteLine("game: -> {0}", name);
            var arr = new QK_JsonValue_Array();
            arr.addStrValue(name, CSafe.Encrypt(payload.ToString(), mSettings.SceneGameID_X, mSettings.SceneGameName_X.ToCharArray()));
            byte[] body = CGZipUtil.Compress(Encoding.UTF8.GetBytes(arr.ToString()));
            int serial = s.NextDownlinkSerial++;
            s.Sent.Add(new KeyValuePair<int, byte[]>(serial, body));
            if (s.Sent.Count > KeptPackets) s.Sent.RemoveAt(0);
            if (s.Link != null) Write(s.Link, body, NMCoder_QKNode.MakeCodingParam(uint.MaxValue, 0, serial));
        }

        void SendControl(Link link, QK_JsonValue_Map m)
        {
            Write(link, Encoding.UTF8.GetBytes(m.ToString()), NMCoder_QKNode.MakeCodingParam(uint.MaxValue, 255, 0));
        }

        void Write(Link link, byte[] body, object[] param)
        {
            byte[] frame;
            mCoder.Coding(body, param, out frame);
            try { link.Stream.Write(frame, 0, frame.Length); }
            catch (Exception ex) { Console.WriteLine("game: send failed: " + ex.Message); }
        }
    }
}
