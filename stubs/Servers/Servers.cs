// Stands in for the game's servers on loopback: starts the HTTP stand-ins (server list, account centre and payment,
// gateway, stats, crash upload) and the TCP game server on the ports of settings.json. Start/Stop serve the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Servers
{
    public class LoopbackServers
    {
        public ServerSettings Settings { get; private set; }
        public AccountCentre Accounts { get; private set; }
        public GameServer Game { get; private set; }
        /// <summary>Stats queries and crash reports, in arrival order.</summary>
        public List<string> Received { get; } = new List<string>();

        readonly List<HttpListener> mListeners = new List<HttpListener>();

        public static LoopbackServers Start(ServerSettings settings)
        {
            var s = new LoopbackServers { Settings = settings };
            s.Accounts = new AccountCentre(settings);
            s.Game = new GameServer(settings) { CheckUser = s.Accounts.CheckToken };
            s.Listen(settings.ServerListPort, s.OnServerList);
            s.Listen(settings.AccountPort, s.Accounts.Handle);
            s.Listen(settings.StatsPort, s.OnStats);
            s.Listen(settings.CrashPort, s.OnCrash);
            s.Listen(settings.GatewayPort, s.OnGateway);
            s.Game.Start();
            return s;
        }

        public void Stop()
        {
            foreach (var l in mListeners) l.Close();
            mListeners.Clear();
            Game.Stop();
        }

        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.json");
            var servers = Start(ServerSettings.Load(path));
            Console.WriteLine("servers listening on {0}: list {1}, account {2}, stats {3}, crash {4}, gateway {5}, game {6}",
                servers.Settings.Host, servers.Settings.ServerListPort, servers.Settings.AccountPort, servers.Settings.StatsPort,
                servers.Settings.CrashPort, servers.Settings.GatewayPort, servers.Settings.GamePort);
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (o, e) => { e.Cancel = true; done.Set(); };
            done.WaitOne();
            servers.Stop();
        }

        void Listen(int port, Func<string, byte[], string> handler)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://{0}:{1}/", Settings.Host, port));
            listener.Start();
            mListeners.Add(listener);
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    byte[] body;
                    using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
                    string answer;
                    int status = 200;
                    try { answer = handler(ctx.Request.Url.PathAndQuery, body); }
                    catch (Exception ex) { answer = ex.Message; status = 400; }
                    if (answer == null) { answer = "not found"; status = 404; }
                    byte[] buff = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentLength64 = buff.Length;
                    try { ctx.Response.OutputStream.Write(buff, 0, buff.Length); ctx.Response.Close(); }
                    catch (Exception) { }
                }
            }) { IsBackground = true, Name = "Servers:" + port }.Start();
        }

        string Url(int port) { return string.Format("http://{0}:{1}", Settings.Host, port); }

        /// <summary>The server list as ServerList parses it; the update and the one server point back at these stand-ins.</summary>
        string OnServerList(string path, byte[] body)
        {
            string ver = Settings.AppVersion.Replace(".", "0");
            var sb = new StringBuilder();
            sb.Append("<root>");
            sb.Append("<MaskTag><a p=\"Android\" tag=\"0\"/></MaskTag>");
            sb.Append("<LogPlugins v=\"0\" closepd=\"0\"></LogPlugins>");
            sb.AppendFormat("<update><a p=\"\" url=\"{0}/res\" url2=\"{0}/res\" code=\"0\" dlmsg=\"0\" v=\"{1}\" pv=\"{2}\" appurl=\"{0}/app\" unzipmsg=\"0\" luzmsg=\"0\"/></update>",
                Url(Settings.ServerListPort), Settings.AppVersion, Settings.PacketVersion);
            sb.AppendFormat("<servers><a id=\"{0}\" PointID=\"{1}\" name=\"{2}\" domain=\"{3}/LoginGame\" ver=\"{4}\" comp=\"equal\" state=\"1\" notice=\"\" StartTime=\"{5}\" MultPay=\"0\"/></servers>",
                Settings.ServerId, Settings.PointID, SecurityElement(Settings.ServerName), Url(Settings.GatewayPort), ver, DateTime.Now.ToString("yyyy:MM:dd:HH:mm"));
            sb.Append("</root>");
            return sb.ToString();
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

        void Keep(string line)
        {
            lock (Received) Received.Add(line);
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
