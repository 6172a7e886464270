using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using MonoEX;
using QKSDKUtils;
using Servers;
using SmallJson;
using Xunit;

/// <summary>The SDK's own commands (UserHelper, PayHelper, CFunction, NetTask on the frame loop) against the account centre.</summary>
[Collection("Engine")]
public class ServersSdkTests : IDisposable
{
    const string Secret = "0123456789abcdef";
    static string sLast = "";
    readonly LoopbackServers mServers;
    readonly TestListener mListener = new TestListener();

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
        int[] p = FreePorts();
        var s = new ServerSettings
        {
            AccountPort = p[0], ServerListPort = p[1], StatsPort = p[2], CrashPort = p[3], GatewayPort = p[4], GamePort = p[5], AppSecret = Secret,
            SceneGameName_S = "gameS", SceneGameName_X = "gameX",
        };
        Game.Boot();
        mServers = LoopbackServers.Start(s);
        UnityEngine.EngineLoop.MapHost("account.example", "127.0.0.1:" + s.AccountPort);
        sAdapter.SetValue(null, new TestAdapter { ListUrl = "http://serverlist.example/list.xml" });
        UnityEngine.EngineLoop.MapHost("serverlist.example", "127.0.0.1:" + s.ServerListPort);
        QKSDK.SDKInstance.SetListener(mListener);
    }

    static readonly System.Reflection.FieldInfo sAdapter = typeof(QKSDK.SDKInstance).GetField("mAdapter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
    readonly object mBootAdapter = sAdapter.GetValue(null);

    public void Dispose()
    {
        mServers.Stop();
        sAdapter.SetValue(null, mBootAdapter);
        QKSDK.SDKInstance.SetListener(GameQKSDKListener.Single);
        UnityEngine.EngineLoop.MapHost("account.example", "127.0.0.1:" + Game.Servers.Settings.AccountPort);
        UnityEngine.EngineLoop.MapHost("serverlist.example", "127.0.0.1:" + Game.Servers.Settings.ServerListPort);
    }

    /// <summary>Six distinct free loopback ports: all are held until the last is picked.</summary>
    static int[] FreePorts()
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


    static void Frames(Func<bool> done)
    {
        Wait.Until(done, "an answer: " + sLast);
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
}
