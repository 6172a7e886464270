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
/// The loopback servers against the client's own formats: the SDK request body as CFunction.BuildRequestBuffer makes it
/// (CAES, CSign, CConvert) and its answer as CFunction.ParseWWW reads it; the gateway through CSafe; the game server
/// through QKNodeClient and the downlink decoding of GameNetService.OnRecvBin.
/// </summary>
public class ServersTests : IDisposable
{
    const string Secret = "0123456789abcdef";
    readonly LoopbackServers mServers;
    readonly HttpClient mHttp = new HttpClient();

    public ServersTests()
    {
        var s = new ServerSettings
        {
            AccountPort = FreePort(), ServerListPort = FreePort(), StatsPort = FreePort(), CrashPort = FreePort(),
            GatewayPort = FreePort(), GamePort = FreePort(), AppSecret = Secret,
            SceneEnterName_S = "enterS", SceneEnterName_X = "enterX", SceneGameName_S = "gameS", SceneGameName_X = "gameX",
        };
        mServers = LoopbackServers.Start(s);
    }

    public void Dispose() { mServers.Stop(); mHttp.Dispose(); }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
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
    public void AnAccountRegistersThenLogsInAndOnlyWithItsPassword()
    {
        QKSDKUser made = Register("alice", "pw1");
        Assert.NotEqual(0, Call("UserRegist", new Dictionary<string, string> { { "Account", "alice" }, { "Password", "x" }, { "FromType", "QK" } }).ErrorCode);
        Assert.NotEqual(0, Call("UserLogin", new Dictionary<string, string> { { "Account", "alice" }, { "Password", "bad" }, { "FromType", "QK" } }).ErrorCode);

        QKSDKReturn ret = Call("UserLogin", new Dictionary<string, string> { { "Account", "alice" }, { "Password", "pw1" }, { "FromType", "QK" } });
        Assert.Equal(0, ret.ErrorCode);
        QKSDKUser user = JSerializer.Deserialize<QKSDKUser>(ret.Content);
        Assert.Equal(made.UserId, user.UserId);
        Assert.Equal("alice", user.Account);
        Assert.False(string.IsNullOrEmpty(user.Token));
    }

    [Fact]
    public void APayOrderIsMadeAndAnswersUnpaid()
    {
        QKSDKUser user = Register("bob", "pw");
        var order = new Dictionary<string, string> { { "UserId", user.UserId }, { "Token", user.Token }, { "ProductId", "gold1" }, { "ProductCount", "1" } };
        QKSDKReturn ret = Call("UserCreatePayOrder", order);
        Assert.Equal(0, ret.ErrorCode);
        QKSDKPayOrder made = JSerializer.Deserialize<QKSDKPayOrder>(ret.Content);
        Assert.Equal("gold1", made.ProductId);
        Assert.Equal(AccountCentre.Unpaid, made.State);

        ret = Call("UserCheckPayOrderState", new Dictionary<string, string> { { "UserId", user.UserId }, { "Token", user.Token }, { "OrderId", made.OrderId } });
        Assert.Equal(AccountCentre.Unpaid, JSerializer.Deserialize<QKSDKPayOrder>(ret.Content).State);

        order["Token"] = "stale";
        Assert.NotEqual(0, Call("UserCreatePayOrder", order).ErrorCode);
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
