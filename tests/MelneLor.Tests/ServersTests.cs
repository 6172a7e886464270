using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MonoEX;
using OOSync;
using QKSDK;
using QKSDKUtils;
using Servers;
using SmallJson;
using Xunit;

/// <summary>
/// The SDK's account and payment commands (UserHelper, PayHelper, CFunction, NetTask on the frame loop) as the program
/// takes them: its listener (GameQKSDKListener), its SDK plug-in (stubs/QKSDKPlugin) and the stand-in servers of Game.Boot.
/// </summary>
[Collection("Engine")]
public class ServersSdkTests : IDisposable
{
    readonly LoopbackServers mServers;
    readonly string mResDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "res_" + Guid.NewGuid().ToString("N"));

    public ServersSdkTests()
    {
        Game.Boot();
        int[] p = FreePorts();
        mServers = LoopbackServers.Start(new ServerSettings
        {
            AccountPort = p[0], ServerListPort = p[1], StatsPort = p[2], CrashPort = p[3], GatewayPort = p[4], GamePort = p[5], ResourceFolder = mResDir,
        });
    }

    public void Dispose()
    {
        mServers.Stop();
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
        Wait.Until(done, "an answer");
    }

    static string Account { get { return (string)Game.Player["SDK"]["Account"]; } }

    /// <summary>
    /// The program is logged in as this account and has entered the game server with it: after each login the entry
    /// script enters the server again, and the synced player is this user's.
    /// </summary>
    static bool In(string account)
    {
        QKSDKUser user = GameQKSDKListener.Single.QKSDKUser;
        SyncObj ply = Singleton<OOSyncClient>.Single.GetObject(0, "ply", false);
        return user != null && user.Account == account && ply != null && ply.GetValue("uid") == user.UserId;
    }

    /// <summary>Sends a login command and waits until the program has entered the game server as this account.</summary>
    static void LogIn(QKCommand command, string account, string password)
    {
        string token = GameQKSDKListener.Single.TokenStr;
        command.AddParam("Account", account).AddParam("Password", password).AddParam("FromType", "QK").Send();
        Wait.Until(() => GameQKSDKListener.Single.TokenStr != token && In(account), account + " to enter the game server");
    }

    [Fact]
    public void AnAccountRegistersThenLogsIn_AWrongPasswordFails()
    {
        Wait.Until(() => In(Account), "the start's login");
        try
        {
            LogIn(SDKCommand.RequestRegist, "erin", "pw");
            string id = GameQKSDKListener.Single.QKSDKUser.UserId;

            SDKCommand.RequestLogin.AddParam("Account", "erin").AddParam("Password", "bad").AddParam("FromType", "QK").Send();
            Wait.Until(() => GameQKSDKListener.Single.QKSDKUser == null, "the wrong password to fail");

            LogIn(SDKCommand.RequestLogin, "erin", "pw");
            Assert.Equal(id, GameQKSDKListener.Single.QKSDKUser.UserId);
        }
        finally
        {
            // The start's account, logged in again.
            LogIn(SDKCommand.RequestLogin, Account, (string)Game.Player["SDK"]["Password"]);
        }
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
        UnityEngine.EngineLoop.SetDataPaths(UnityEngine.Application.dataPath, System.IO.Path.Combine(mResDir, "local"), UnityEngine.Application.streamingAssetsPath, UnityEngine.Application.temporaryCachePath, System.IO.Path.Combine(Game.Work, "Resources"));
        FileSystem.InitSystemPath();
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
            UnityEngine.EngineLoop.SetDataPaths(UnityEngine.Application.dataPath, persistent, UnityEngine.Application.streamingAssetsPath, UnityEngine.Application.temporaryCachePath, System.IO.Path.Combine(Game.Work, "Resources"));
            FileSystem.InitSystemPath();
            System.IO.Directory.Delete(mResDir, true);
        }
    }

    [Fact]
    public void APayOrderComesBackUnpaid()
    {
        Wait.Until(() => In(Account), "the start's login");
        string order = null;
        QKCommand.QKCommandListener onOrder = cmd => order = cmd.GetParamAsString("Order");
        QKCommand.RegListener("CreatePayOrderSuccess", onOrder);
        try
        {
            SDKCommand.RequestCreatePayOrder.AddParam("ProductId", "gold1").AddParam("ProductCount", "1").Send();
            Frames(() => order != null);
        }
        finally { QKCommand.UnRegListener("CreatePayOrderSuccess", onOrder); }
        QKSDKPayOrder made = JSerializer.Deserialize<QKSDKPayOrder>(order);
        Assert.Equal("gold1", made.ProductId);
        Assert.Equal(GameQKSDKListener.Single.QKSDKUser.UserId, made.UserId);
        // The role is the synced player's (GameQKSDKListener.FillGameData).
        Assert.Equal(Account, made.RoleName);
        Assert.Equal(AccountCentre.Unpaid, made.State);
    }
}
