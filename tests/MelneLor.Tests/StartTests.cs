using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using MonoEX;
using OOSync;
using Xunit;

// The start: as the player runs it in a process of its own (no server list host), and as Game.Boot runs it with the
// stand-in servers.
public class StartTests
{
    static string PlayerDir()
    {
        string dir = AppContext.BaseDirectory;
        string config = new DirectoryInfo(dir).Parent.Name;
        while (!File.Exists(Path.Combine(dir, "MelneLor.slnx"))) dir = Path.GetDirectoryName(dir);
        return Path.Combine(dir, "example", "Player", "bin", config, "net10.0");
    }

    [Fact]
    public void BootLoadsTheTablesAndStartsLuaWithNoServerListHost()
    {
        string player = PlayerDir();
        string work = Path.Combine(Path.GetTempPath(), "melnelor-start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(work);
        JsonNode settings = JsonNode.Parse(File.ReadAllText(Path.Combine(player, "settings.json")));
        // The shipped data, copied so that the packets the start writes back (to PersistentData beside it) are fresh.
        string streaming = Path.Combine(work, "StreamingAssets");
        foreach (string file in Directory.GetFiles(Path.Combine(player, "StreamingAssets"), "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(streaming, Path.GetRelativePath(Path.Combine(player, "StreamingAssets"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        settings["StreamingAssets"] = streaming;
        settings["FrameRate"] = 200;
        // Nothing listens on the servers' hosts: a loopback port that was free a moment ago.
        var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        string nowhere = probe.LocalEndpoint.ToString();
        probe.Stop();
        foreach (var host in settings["Hosts"].AsObject().ToArray()) settings["Hosts"][host.Key] = nowhere;
        string settingsFile = Path.Combine(work, "settings.json");
        File.WriteAllText(settingsFile, settings.ToJsonString());

        ProcessStartInfo start = new ProcessStartInfo("dotnet");
        foreach (string arg in new[] { "exec", Path.Combine(player, "Player.dll"), "--frames", "400", "--settings", settingsFile, "--data", work })
            start.ArgumentList.Add(arg);
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        using (Process p = Process.Start(start))
        {
            var stderr = p.StandardError.ReadToEndAsync();
            string log = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000));
            Assert.True(p.ExitCode == 0, log + stderr.Result);
            Assert.Contains("DynPath:", log);
            Assert.Contains("Boot: the server list could not be read", log);
            Assert.Contains("Boot: the tables are loaded", log);
            // The entry script asked for the login window, which the SDK plug-in answers.
            Assert.Contains("RequestAutoRegistLogin", log);
            Assert.DoesNotContain("资源装载失败", log);
            Assert.DoesNotContain("Unhandled exception", log + stderr.Result);
        }
        Directory.Delete(work, true);
    }

    [Fact]
    public void TheStartSendsItsLogToTheListsSinkAndFetchesTheChangedResourceFile()
    {
        Game.Boot();
        // The update: the stand-in's one changed file, with its version tail, and the list's packet version kept.
        string changed = File.ReadAllText(Path.Combine(Game.Servers.Settings.ResourceFolder, "pack_res", "changed.txt"));
        Assert.StartsWith(changed, System.Text.Encoding.UTF8.GetString(FileSystem.ReadFile("pack_res/changed.txt")));
        Assert.Equal(Game.Servers.Settings.PacketVersion, UnityEngine.PlayerPrefs.GetString("ResourceVersion"));

        // The remote log: the list's one entry gets the start's log at its level and above only.
        Predicate<string> remote = line => line.StartsWith("log ");
        Wait.Until(() => { lock (Game.Servers.Received) return Game.Servers.Received.Exists(remote); }, "the remote log sink");
        lock (Game.Servers.Received)
            Assert.All(Game.Servers.Received.FindAll(remote), line => Assert.True(int.Parse(line.Split(' ')[1]) >= Game.Servers.Settings.LogLevel, line));
    }

    [Fact]
    public void TheStartLogsInEntersTheServerAndGetsThePlayer()
    {
        Game.Boot();
        // The plug-in logs in the settings' account, the entry script enters the server through the gateway, the game
        // server answers UserLogin (its token) and pushes the player.
        Wait.Until(() => GameQKSDKListener.Single.TokenStr != string.Empty && Singleton<OOSyncClient>.Single.IsFirstOver,
            "the login to reach the game server");
        QKSDKUtils.QKSDKUser user = GameQKSDKListener.Single.QKSDKUser;
        Assert.Equal((string)Game.Player["SDK"]["Account"], user.Account);
        SyncObj ply = Singleton<OOSyncClient>.Single.GetObject(0, "ply", false);
        Assert.Equal(user.UserId, ply.GetValue("uid"));
        Assert.Equal(user.Account, ply.GetValue("Name"));
    }
}
