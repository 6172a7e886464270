using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MonoEX;
using QKSDKUtils;
using Servers;
using SmallJson;
using Xunit;

/// <summary>
/// The gateway and game server against the client's own formats: the account registered with the body
/// CFunction.BuildRequestBuffer makes (CAES, CSign, CConvert), LoginGame through CSafe as GameQKSDKListener sends it, the
/// game server through QKNodeClient with the uplink of GameNetService.SendRequest and the downlink of its OnRecvBin;
/// GameNetService itself logs in on the frame loop in ServersSdkTests.
/// </summary>
public class ServersTests : IDisposable
{
    const string Secret = "0123456789abcdef";
    readonly LoopbackServers mServers;
    readonly HttpClient mHttp = new HttpClient();

    public ServersTests()
    {
        int[] p = FreePorts();
        var s = new ServerSettings
        {
            AccountPort = p[0], ServerListPort = p[1], StatsPort = p[2], CrashPort = p[3], GatewayPort = p[4], GamePort = p[5], AppSecret = Secret,
            SceneEnterName_S = "enterS", SceneEnterName_X = "enterX", SceneGameName_S = "gameS", SceneGameName_X = "gameX",
        };
        mServers = LoopbackServers.Start(s);
    }

    public void Dispose() { mServers.Stop(); mHttp.Dispose(); }

    /// <summary>Six distinct free loopback ports: all are held until the last is picked.</summary>
    internal static int[] FreePorts()
    {
        var held = new List<TcpListener>();
        for (int i = 0; i < 6; i++)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            held.Add(l);
        }
        int[] ports = held.ConvertAll(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
        held.ForEach(l => l.Stop());
        return ports;
    }

    class PluginSign : CISignMethod { public string Sign(string str) { return CConvert.ToMd5String(str); } }

    /// <summary>Posts a command's parameters as CFunction.BuildRequestBuffer builds them and reads the answer as CFunction.ParseWWW does.</summary>
    QKSDKReturn Call(string name, Dictionary<string, string> param)
    {
        var req = new Dictionary<string, string>();
        req["AppKey"] = "YOUR_APP_KEY";
        req["PInfo"] = JSerializer.SerializeToString(new QKSDKPackageInfo());
        req["SubAppKey"] = "";
        req["Param"] = CAES.Encrypt(Secret, JSerializer.SerializeToString(param));
        req["Terminal"] = JSerializer.SerializeToString(new TerminalInfo());
        req["Platform"] = "Android";
        req["Channel"] = "";
        req["Client"] = "";
        req["Sign"] = CSign.NewSign(req, Secret, new PluginSign());
        byte[] body = CConvert.ToBytes(string.Format("{0}&{1}", "1.0.6", CConvert.ToBase64String(JSerializer.SerializeToString(req))));
        var resp = mHttp.PostAsync(string.Format("http://127.0.0.1:{0}/{1}", mServers.Settings.AccountPort, name), new ByteArrayContent(body)).Result;
        Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
        return JSerializer.Deserialize<QKSDKReturn>(CAES.Dencrypt(Secret, resp.Content.ReadAsStringAsync().Result));
    }

    QKSDKUser Register(string account, string password)
    {
        var ret = Call("UserRegist", new Dictionary<string, string> { { "Account", account }, { "Password", password }, { "FromType", "QK" } });
        Assert.Equal(0, ret.ErrorCode);
        return JSerializer.Deserialize<QKSDKUser>(ret.Content);
    }

    [Fact]
    public void TheGatewayLeadsToTheGameServerWhereTheUserLogsInAndIsSynced()
    {
        QKSDKUser user = Register("carol", "pw");
        var userMap = new QK_JsonValue_Map();
        userMap.addStrValue("UserId", user.UserId);
        userMap.addStrValue("Account", user.Account);
        userMap.addStrValue("Token", user.Token);

        // GameQKSDKListener.LoginGame: {ServerId, User} under the SceneEnter*_S keys, the answer under the _X keys.
        var entry = new QK_JsonValue_Map();
        entry.addStrValue("ServerId", mServers.Settings.PointID);
        entry.addStrValue("User", userMap.ToString());
        byte[] body = CConvert.ToBytes(CSafe.Encrypt(entry.ToString(), new byte[0], "enterS".ToCharArray()));
        string text = mHttp.PostAsync(string.Format("http://127.0.0.1:{0}/LoginGame", mServers.Settings.GatewayPort), new ByteArrayContent(body)).Result.Content.ReadAsStringAsync().Result;
        QKSDKReturn r = new QKSDKReturn().Parse(CSafe.Decrypt(text, new byte[0], "enterX".ToCharArray()));
        Assert.Equal(0, r.ErrorCode);
        var addr = new QK_JsonValue_Map();
        Assert.True(addr.Parse(r.Content));

        // QKNodeClient's soft connect, then request router 99 as GameNetService.SendRequest sends it.
        var client = new QKNodeClient();
        var replies = new Dictionary<string, QK_JsonValue_Map>();
        bool linked = false;
        client.AddEvent_Conn(() => linked = true);
        client.AddEvent_RecvBin((nm, lid) =>
        {
            var arr = new QK_JsonValue_Array();
            Assert.True(arr.Parse(CConvert.ToString(CGZipUtil.Decompress(nm))));
            foreach (var kv in arr)
            {
                var m = new QK_JsonValue_Map();
                m.Parse(CSafe.Decrypt((string)(kv.Value as QK_JsonValue_Str), new byte[0], "gameX".ToCharArray()));
                replies[kv.Key] = m;
            }
        });
        try
        {
            client.Conn(addr.StrValue("IP"), int.Parse(addr.StrValue("Port")), true);
            Pump(client, () => linked);

            var login = new QK_JsonValue_Map();
            login.addStrValue("n", "UserLogin");
            login.addStrValue("User", userMap.ToString());
            client.Send(Encoding.UTF8.GetBytes("_NoEn" + CSafe.Encrypt(login.ToString(), new byte[0], "gameS".ToCharArray())), 99, uint.MaxValue);
            Pump(client, () => replies.ContainsKey("_Sync"));

            Assert.Equal("0", replies["ReUserLogin"].StrValue("r"));
            Assert.False(string.IsNullOrEmpty(replies["ReUserLogin"].StrValue("Token")));
            Assert.Equal(user.UserId, ((QK_JsonValue_Map)((QK_JsonValue_Map)replies["_Sync"]["d"])["ply"]).StrValue("uid"));

            var unknown = new QK_JsonValue_Map();
            unknown.addStrValue("n", "NoSuchThing");
            client.Send(Encoding.UTF8.GetBytes(CSafe.Encrypt(unknown.ToString(), new byte[0], "gameS".ToCharArray())), 99, uint.MaxValue);
            Pump(client, () => replies.ContainsKey("ReNoSuchThing"));
            Assert.Equal("-1", replies["ReNoSuchThing"].StrValue("r"));
        }
        finally { client.Close(); }
    }

    static void Pump(QKNodeClient client, Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "no answer from the game server");
            client.Update();
            Thread.Sleep(10);
        }
    }
}

/// <summary>The SDK's own commands (UserHelper, PayHelper, CFunction, NetTask on the frame loop) against the account centre.</summary>
[Collection("Engine")]
public class ServersSdkTests : IDisposable
{
    const string Secret = "0123456789abcdef";
    static bool sSdkStarted;
    static string sLast = "";
    readonly LoopbackServers mServers;
    readonly TestListener mListener = new TestListener();
    readonly string mResDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "res_" + Guid.NewGuid().ToString("N"));

    sealed class TestAdapter : QKSDK.ISDKAdapter
    {
        public string ListUrl;
        public override void RegPlugins() { }
        public override string GetPluginParam(string param) { return param == "Version" ? "1.0.0" : param == "ServerListUrl" ? ListUrl : param == "AdInfo" ? "{}" : string.Empty; }
        public override void SendToPlugin(string param) { }
        public override string GetSign(string signString) { return CConvert.ToMd5String(signString); }
    }

    sealed class TestListener : QKSDK.ISDKListener
    {
        public QKSDKUser User;
        public int Failed;
        public string AppKey { get { return "YOUR_APP_KEY"; } }
        public string AppSecret { get { return Secret; } }
        public void FillGameData(QKSDKGameData gameData) { gameData.ServerId = "1"; }
        public void OnSDKInitFinished() { }
        public void OnSDKLoginSuccess(QKSDKUser user) { User = user; }
        public void OnSDKLoginFailed(int errorCode, string msg) { Failed = errorCode; sLast = errorCode + " " + msg; }
    }

    public ServersSdkTests()
    {
        int[] p = ServersTests.FreePorts();
        var s = new ServerSettings
        {
            AccountPort = p[0], ServerListPort = p[1], StatsPort = p[2], CrashPort = p[3], GatewayPort = p[4], GamePort = p[5], AppSecret = Secret,
            SceneGameName_S = "gameS", SceneGameName_X = "gameX", ResourceFolder = mResDir,
        };
        mServers = LoopbackServers.Start(s);
        UnityEngine.EngineLoop.MapHost("account.example", "127.0.0.1:" + s.AccountPort);
        if (!sSdkStarted)
        {
            // Awake registers the SDK's command listeners, once per process as in the game.
            new UnityEngine.GameObject("sdk").AddComponent<QKSDK.SDKInstance>();
            sSdkStarted = true;
        }
        typeof(QKSDK.SDKInstance).GetField("mAdapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .SetValue(null, new TestAdapter { ListUrl = "http://serverlist.example/list.xml" });
        UnityEngine.EngineLoop.MapHost("serverlist.example", "127.0.0.1:" + s.ServerListPort);
        QKSDK.SDKInstance.SetListener(mListener);
    }

    public void Dispose() { mServers.Stop(); }


    static void Frames(Func<bool> done)
    {
        for (var clock = System.Diagnostics.Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 30 && !done(); )
        {
            UnityEngine.EngineLoop.RunFrame(0.02f);
            Thread.Sleep(5);
        }
        Assert.True(done(), "no answer: " + sLast);
    }

    [Fact]
    public void AnAccountRegistersThenLogsInThroughTheSdkCommands()
    {
        QKSDK.SDKCommand.RequestRegist.AddParam("Account", "erin").AddParam("Password", "pw").AddParam("FromType", "QK").Send();
        Frames(() => mListener.User != null);
        string id = mListener.User.UserId;

        mListener.User = null;
        QKSDK.SDKCommand.RequestLogin.AddParam("Account", "erin").AddParam("Password", "bad").AddParam("FromType", "QK").Send();
        Frames(() => mListener.Failed != 0);

        QKSDK.SDKCommand.RequestLogin.AddParam("Account", "erin").AddParam("Password", "pw").AddParam("FromType", "QK").Send();
        Frames(() => mListener.User != null);
        Assert.Equal(id, mListener.User.UserId);
        Assert.Equal("erin", mListener.User.Account);
    }

    [Fact]
    public void AMarkEventReachesTheStatsWithThePackage()
    {
        UnityEngine.EngineLoop.MapHost(QKSDK.SDKConfig.SDKStatDomain, "127.0.0.1:" + mServers.Settings.StatsPort);
        QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "1").Send();
        Frames(() => mServers.Received.Count > 0);
        Assert.Contains("&Version=" + TestSetup.Package["Version"] + "&Package=" + TestSetup.Package["Name"] + "&", mServers.Received[0]);
    }

    [Fact]
    public void GameNetServiceConnectsAndLogsInToTheGameServer()
    {
        QKSDK.SDKCommand.RequestRegist.AddParam("Account", "gina").AddParam("Password", "pw").AddParam("FromType", "QK").Send();
        Frames(() => mListener.User != null);
        QKSDKUser user = mListener.User;

        // The link keys as the entry script fills them through ClassCfg.InitCharS.
        ClassCfg.SceneGameName_S.Clear(); ClassCfg.SceneGameName_S.AddRange("gameS");
        ClassCfg.SceneGameName_X.Clear(); ClassCfg.SceneGameName_X.AddRange("gameX");
        QK_JsonValue_Map reply = null;
        bool relink = true;
        // GameQKSDKListener.OnGameNetConnected: UserLogin on router 99 once the link is ready.
        QKCommand.QKCommandListener onReady = cmd =>
        {
            relink = cmd.GetParamAsBool("ReLink");
            var arg = new QK_JsonValue_Map();
            arg.addStrValue("n", "UserLogin");
            arg.addStrValue("User", user.ToJsonMap().ToString());
            arg.addStrValue("Terminal", QKSDK.SDKInstance.Terminal.ToJsonMap().ToString());
            arg.addStrValue("Ad", QKSDK.SDKInstance.CurrentAdInfo.ToJsonMap().ToString());
            GameNetService.SendRequest(99, arg, r => reply = r);
        };
        QKCommand.RegListener(NetCommand.ServerLinkReady.Name, onReady);
        var host = new UnityEngine.GameObject("net");
        host.AddComponent<GameNetService>();
        try
        {
            GameNetService.Connect("127.0.0.1", mServers.Settings.GamePort);
            Frames(() => reply != null && GameNetService.NetState == GameNetState.Working);
        }
        finally
        {
            QKCommand.UnRegListener(NetCommand.ServerLinkReady.Name, onReady);
            GameNetService.Close();
            UnityEngine.Object.Destroy(host);
        }
        Assert.False(relink);
        Assert.Equal("0", reply.StrValue("r"));
        Assert.False(string.IsNullOrEmpty(reply.StrValue("Token")));
    }

    [Fact]
    public void GameUpdateDownloadsTheOneChangedFileAndStoresTheNewVersion()
    {
        string dir = System.IO.Path.Combine(mResDir, "pack_res");
        System.IO.Directory.CreateDirectory(dir);
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "same.txt"), "kept");
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "changed.txt"), "new text");
        string keptVersion;
        using (var md5 = System.Security.Cryptography.MD5.Create())
            keptVersion = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("kept")), 0, 4).Replace("-", "").ToLowerInvariant();

        string persistent = UnityEngine.Application.persistentDataPath;
        UnityEngine.EngineLoop.SetDataPaths(UnityEngine.Application.dataPath, System.IO.Path.Combine(mResDir, "local"), UnityEngine.Application.streamingAssetsPath, UnityEngine.Application.temporaryCachePath, null);
        FileSystem.InitSystemPath();
        if (GameLoop.Single == null) new UnityEngine.GameObject("GameLoop").AddComponent<GameLoop>();
        try
        {
            // The local list as SaveLocalVersionFile writes it: one file current, one old.
            FileSystem.WriteFile("pack_version.txt", Encoding.UTF8.GetBytes("{\"pack_res\":{\"same.txt\":\"" + keptVersion + "\",\"changed.txt\":\"old\"}}"));
            UnityEngine.PlayerPrefs.SetString("ResourceVersion", "1");
            var vc = new VersionConfig
            {
                StateCode = "1", LatestVersion = "1.0.0", PacketVersion = "2", IsShowDLMsgBox = "0",
                ResourceUrl = "http://127.0.0.1:" + mServers.Settings.ServerListPort + "/res",
            };
            GameCoroutine.StartCoroutine(GameUpdate.AutoUpdate(vc, null));
            Frames(() => UnityEngine.PlayerPrefs.GetString("ResourceVersion") == "2");

            Assert.StartsWith("new text", Encoding.UTF8.GetString(FileSystem.ReadFile("pack_res/changed.txt")));
            Assert.Null(FileSystem.ReadFile("pack_res/same.txt"));
        }
        finally
        {
            GameUpdate.DeleteLoacalResource();
            UnityEngine.EngineLoop.SetDataPaths(UnityEngine.Application.dataPath, persistent, UnityEngine.Application.streamingAssetsPath, UnityEngine.Application.temporaryCachePath, null);
            FileSystem.InitSystemPath();
            System.IO.Directory.Delete(mResDir, true);
        }
    }

    [Fact]
    public void APayOrderComesBackUnpaid()
    {
        QKSDK.SDKCommand.RequestRegist.AddParam("Account", "frank").AddParam("Password", "pw").AddParam("FromType", "QK").Send();
        Frames(() => mListener.User != null);

        string order = null;
        QKCommand.QKCommandListener onOrder = cmd => order = cmd.GetParamAsString("Order");
        QKCommand.RegListener("CreatePayOrderSuccess", onOrder);
        try
        {
            QKSDK.SDKCommand.RequestCreatePayOrder.AddParam("ProductId", "gold1").AddParam("ProductCount", "1").Send();
            Frames(() => order != null);
        }
        finally { QKCommand.UnRegListener("CreatePayOrderSuccess", onOrder); }
        QKSDKPayOrder made = JSerializer.Deserialize<QKSDKPayOrder>(order);
        Assert.Equal("gold1", made.ProductId);
        Assert.Equal(mListener.User.UserId, made.UserId);
        Assert.Equal(AccountCentre.Unpaid, made.State);
    }

    [Fact]
    public void TheServerListPointsTheGameAtTheGatewayAndTheResources()
    {
        // CLog hands on to the engine's log handler once the start has run CLog.AutoInit (as NetServerListTests does).
        var handler = typeof(CLog).GetField("mLogHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        if (handler.GetValue(null) == null) handler.SetValue(null, UnityEngine.Debug.unityLogger.logHandler);
        bool? result = null;
        ServerList.Single.AddListener(ok => { result = ok; return false; });
        var host = new UnityEngine.GameObject("http");
        host.AddComponent<HttpService>();
        try
        {
            ServerList.Single.Update();
            Frames(() => result != null);
        }
        finally { UnityEngine.Object.Destroy(host); }

        Assert.True(result);
        ServerItem item = ServerList.Single.GetItmeFromPointId(mServers.Settings.PointID);
        Assert.Equal("http://127.0.0.1:" + mServers.Settings.GatewayPort + "/LoginGame", item.EntryDomain);
        Assert.Contains(ServerList.Single.ServerItemsArray, i => i.ServerId == mServers.Settings.ServerId);
        Assert.Equal("http://127.0.0.1:" + mServers.Settings.ServerListPort + "/res", ServerList.Single.GetVersionConfig("any").ResourceUrl);
    }
}
