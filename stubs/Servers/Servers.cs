// Stands in for the game's servers on loopback: starts the HTTP stand-ins (server list, account centre and payment,
// gateway, stats, crash upload) and the TCP game server on the ports of settings.json. Start/Stop serve the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
    /// <summary>
    /// Start builds the account centre, the game server (its CheckUser set to the account centre's
    /// token check) and the resource folder, opens a listener per HTTP port, and starts the log
    /// sink and fight server only for ports above 0; Stop closes them. Accepted connections go to
    /// the thread pool, where Serve reads the head and a Content-Length body, calls the handler and
    /// answers 200, 404 for null or 400 with the exception's message. LoginGame checks server id
    /// and token and returns the game server's address. Stats and crash requests go to Received
    /// and, given a LogFolder, received.log.
    /// </summary>
    public class LoopbackServers
    {
        public ServerSettings Settings { get; private set; }
        public AccountCentre Accounts { get; private set; }
        public GameServer Game { get; private set; }
        public ResourceFolder Resources { get; private set; }
        public FightServer Fight { get; private set; }
        public LogSink Log { get; private set; }
        /// <summary>Stats queries and crash reports, in arrival order.</summary>
        public List<string> Received { get; } = new List<string>();

        readonly List<TcpListener> mListeners = new List<TcpListener>();

        public static LoopbackServers Start(ServerSettings settings)
        {
            var s = new LoopbackServers { Settings = settings };
            s.Accounts = new AccountCentre(settings);
            s.Game = new GameServer(settings) { CheckUser = s.Accounts.CheckToken };
            s.Resources = new ResourceFolder(settings.ResourceFolder);
            s.Listen(settings.ServerListPort, s.OnServerList);
            s.Listen(settings.AccountPort, Text(s.Accounts.Handle));
            s.Listen(settings.StatsPort, Text(s.OnStats));
            s.Listen(settings.CrashPort, Text(s.OnCrash));
            s.Listen(settings.GatewayPort, Text(s.OnGateway));
            s.Game.Start();
            if (settings.LogPort > 0)
            {
                s.Log = new LogSink(settings, s.Keep);
                s.Log.Start();
            }
            if (settings.FightPort > 0)
            {
                s.Fight = new FightServer(settings);
                s.Fight.Start();
            }
            return s;
        }

        public void Stop()
        {
            foreach (var l in mListeners) l.Stop();
            mListeners.Clear();
            Game.Stop();
            if (Fight != null) Fight.Stop();
            if (Log != null) Log.Stop();
        }

        public static void Main(string[] args)
        {
            string path = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.json"));
            ServerSettings settings = ServerSettings.Load(path);
            // The folders are relative to the settings file, as the tests take them.
            settings.LogFolder = Path.Combine(Path.GetDirectoryName(path), settings.LogFolder);
            settings.ResourceFolder = Path.Combine(Path.GetDirectoryName(path), settings.ResourceFolder);
            var servers = Start(settings);
            Console.WriteLine("servers listening on {0}: list {1}, account {2}, stats {3}, crash {4}, gateway {5}, game {6}",
                servers.Settings.Host, servers.Settings.ServerListPort, servers.Settings.AccountPort, servers.Settings.StatsPort,
                servers.Settings.CrashPort, servers.Settings.GatewayPort, servers.Settings.GamePort);
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (o, e) => { e.Cancel = true; done.Set(); };
            done.WaitOne();
            servers.Stop();
        }

        /// <summary>
        /// A plain HTTP/1.1 listener on the loopback address (one request a connection). The client names the game's
        /// host in its Host header (account.example, ...), which a host-bound HttpListener would refuse.
        /// </summary>
        void Listen(int port, Func<string, byte[], byte[]> handler)
        {
            var listener = new TcpListener(IPAddress.Parse(Settings.Host), port);
            listener.Start();
            mListeners.Add(listener);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(c, handler));
                }
            }) { IsBackground = true, Name = "Servers:" + port }.Start();
        }

        static void Serve(TcpClient c, Func<string, byte[], byte[]> handler)
        {
            using (c)
            {
                try
                {
                    NetworkStream stream = c.GetStream();
                    var head = new List<byte>();
                    while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
                    {
                        int b = stream.ReadByte();
                        if (b < 0) return;
                        head.Add((byte)b);
                    }
                    string[] lines = Encoding.ASCII.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string path = lines[0].Split(' ')[1];
                    int length = 0;
                    foreach (string line in lines)
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                    byte[] body = new byte[length];
                    for (int got = 0; got < length; )
                    {
                        int n = stream.Read(body, got, length - got);
                        if (n <= 0) return;
                        got += n;
                    }
                    byte[] buff;
                    string status = "200 OK";
                    try { buff = handler(path, body); }
                    catch (Exception ex) { buff = Encoding.UTF8.GetBytes(ex.Message); status = "400 Bad Request"; }
                    if (buff == null) { buff = Encoding.UTF8.GetBytes("not found"); status = "404 Not Found"; }
                    byte[] header = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", status, buff.Length));
                    stream.Write(header, 0, header.Length);
                    stream.Write(buff, 0, buff.Length);
                }
                catch (Exception ex) { Console.WriteLine("http: " + ex.Message); }
            }
        }

        static Func<string, byte[], byte[]> Text(Func<string, byte[], string> handler)
        {
            return (path, body) =>
            {
                string answer = handler(path, body);
                return answer == null ? null : Encoding.UTF8.GetBytes(answer);
            };
        }

        string Url(int port) { return string.Format("http://{0}:{1}", Settings.Host, port); }

        /// <summary>The server list as ServerList parses it; the update and the one server point back at these stand-ins.</summary>
        byte[] OnServerList(string path, byte[] body)
        {
            path = path.Split('?')[0];
            if (path.StartsWith("/res/")) return Resources.Get(path.Substring(5));
            string ver = int.Parse(string.Join("", Array.ConvertAll(Settings.AppVersion.Split('.'), s => s.Length == 1 ? "0" + s : s))).ToString();
            var sb = new StringBuilder();
            sb.Append("<root>");
            sb.Append("<MaskTag><a p=\"Android\" tag=\"0\"/></MaskTag>");
            if (Settings.LogPort > 0)
                sb.AppendFormat("<LogPlugins v=\"1\" closepd=\"0\"><a addr=\"{0}\" name=\"loopback\" zone=\"{1}\" id=\"\" port=\"{2}\" level=\"{3}\"/></LogPlugins>",
                    Settings.Host, Settings.PointID, Settings.LogPort, Settings.LogLevel);
            else
                sb.Append("<LogPlugins v=\"0\" closepd=\"0\"></LogPlugins>");
            sb.AppendFormat("<update><a p=\"\" url=\"{0}/res\" url2=\"{0}/res\" code=\"{3}\" dlmsg=\"0\" v=\"{1}\" pv=\"{2}\" appurl=\"{0}/app\" unzipmsg=\"0\" luzmsg=\"0\"/></update>",
                Url(Settings.ServerListPort), Settings.AppVersion, Settings.PacketVersion, Settings.StateCode);
            sb.AppendFormat("<servers><a id=\"{0}\" PointID=\"{1}\" name=\"{2}\" domain=\"{3}/LoginGame\" ver=\"{4}\" comp=\"equal\" state=\"1\" notice=\"\" StartTime=\"{5}\" MultPay=\"0\"/></servers>",
                Settings.ServerId, Settings.PointID, SecurityElement(Settings.ServerName), Url(Settings.GatewayPort), ver, DateTime.Now.ToString("yyyy:MM:dd:HH:mm"));
            sb.Append("</root>");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        static string SecurityElement(string s) { return System.Security.SecurityElement.Escape(s); }

        string OnStats(string path, byte[] body)
        {
            Keep("stats " + path);
            return "ok";
        }

        string OnCrash(string path, byte[] body)
        {
            Keep("crash " + path + " " + Encoding.UTF8.GetString(body));
            return "ok";
        }

        /// <summary>Kept in memory, written to the console and appended to LogFolder/received.log.</summary>
        void Keep(string line)
        {
            lock (Received)
            {
                Received.Add(line);
                if (!string.IsNullOrEmpty(Settings.LogFolder))
                {
                    Directory.CreateDirectory(Settings.LogFolder);
                    File.AppendAllText(Path.Combine(Settings.LogFolder, "received.log"), DateTime.Now.ToString("s") + " " + line + Environment.NewLine);
                }
            }
            Console.WriteLine(line);
        }

        /// <summary>
        /// LoginGame: {ServerId, User} under CSafe with the SceneEnter*_S keys; the answer is {Code, Msg, Content} under
        /// the _X keys, Content being {IP, Port} of the game server. Code 1: the user's login is unknown or stale; 3: no such server.
        /// </summary>
        string OnGateway(string path, byte[] body)
        {
            string text = CSafe.Decrypt(Encoding.UTF8.GetString(body), Settings.SceneEnterID_S, Settings.SceneEnterName_S.ToCharArray());
            var req = new QK_JsonValue_Map();
            QKSDKUtils.QKSDKReturn ret;
            var user = new QK_JsonValue_Map();
            if (!req.Parse(text) || !user.Parse(req.StrValue("User") ?? ""))
                ret = QKSDKUtils.QKSDKReturn.NewError(2, "bad request");
            else if (req.StrValue("ServerId") != Settings.PointID)
                ret = QKSDKUtils.QKSDKReturn.NewError(3, "no such server");
            else if (!Accounts.CheckToken(user.StrValue("UserId"), user.StrValue("Token")))
                ret = QKSDKUtils.QKSDKReturn.NewError(1, "login expired");
            else
            {
                var addr = new QK_JsonValue_Map();
                addr.addStrValue("IP", Settings.Host);
                addr.addStrValue("Port", Settings.GamePort.ToString());
                ret = QKSDKUtils.QKSDKReturn.NewOK(addr.ToString());
            }
            return CSafe.Encrypt(QKSDKReturnExtends.ToJsonMap(ret).ToString(), Settings.SceneEnterID_X, Settings.SceneEnterName_X.ToCharArray());
        }
    }
}
