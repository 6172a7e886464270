using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>
/// The program as the example player starts it, once for the whole run: the stand-in servers of
/// stubs/Servers/settings.json on free ports, the player's settings pointed at them, fresh persistent data, and Boot
/// on the first object, run until it has loaded the tables. The tests start from what it made.
/// </summary>
static class Game
{
    public static LoopbackServers Servers { get; private set; }
    public static string Repo { get; private set; }
    /// <summary>The example player's settings (example/Player/settings.json).</summary>
    public static JsonNode Player { get; private set; }
    /// <summary>The run's own folder: the copied StreamingAssets, PersistentData, Cache, Resources, servers_log.</summary>
    public static string Work { get; private set; }

    public static void Boot()
    {
        if (Servers != null) return;
        Repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(Repo, "MelneLor.slnx"))) Repo = Path.GetDirectoryName(Repo);
        string work = Work = Path.Combine(Path.GetTempPath(), "melnelor-tests-" + Guid.NewGuid().ToString("N"));

        ServerSettings settings = ServerSettings.Load(Path.Combine(Repo, "stubs", "Servers", "settings.json"));
        settings.LogFolder = Path.Combine(work, "servers_log");
        settings.ResourceFolder = Path.Combine(Repo, "stubs", "Servers", settings.ResourceFolder);
        var moved = new Dictionary<string, string>();
        var held = new List<TcpListener>();
        foreach (var port in typeof(ServerSettings).GetProperties())
        {
            if (!port.Name.EndsWith("Port") || (int)port.GetValue(settings) == 0) continue;
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            held.Add(free);
            int now = ((IPEndPoint)free.LocalEndpoint).Port;
            moved[settings.Host + ":" + port.GetValue(settings)] = settings.Host + ":" + now;
            port.SetValue(settings, now);
        }
        held.ForEach(l => l.Stop());
        Servers = LoopbackServers.Start(settings);

        JsonNode player = Player = JsonNode.Parse(File.ReadAllText(Path.Combine(Repo, "example", "Player", "settings.json")));
        foreach (var host in player["Hosts"].AsObject())
            EngineLoop.MapHost(host.Key, moved[(string)host.Value]);
        foreach (var param in player["SDK"].AsObject())
            QKSDKPlugin.Params[param.Key] = (string)param.Value;
        AndroidHost.UnityPlayer.currentActivity = new AndroidHost.Context(Package());
        // The shipped data, copied: the persistent data that the start writes sits beside it (FileSystem.DynPath).
        string shipped = Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), streaming = Path.Combine(work, "StreamingAssets");
        foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(streaming, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        string persistent = Path.Combine(work, "PersistentData");
        EngineLoop.SetDataPaths(AppContext.BaseDirectory, persistent, streaming, Path.Combine(work, "Cache"), Path.Combine(work, "Resources"));

        // The working folder holds none of the player's files, as on a device.
        Directory.SetCurrentDirectory(work);
        new GameObject("Boot").AddComponent<global::Boot>();
        Wait.Until(() => LogicInit.LogicInitProgress >= 1f, "the start to load the tables");
    }

    /// <summary>The installed package, as the player's settings describe it.</summary>
    public static Dictionary<string, string> Package()
    {
        var package = new Dictionary<string, string>();
        foreach (var value in Player["Package"].AsObject()) package[value.Key] = (string)value.Value;
        return package;
    }
}

/// <summary>Runs frames until a condition holds, on a generous clock deadline, so that a slow machine passes.</summary>
static class Wait
{
    public static readonly TimeSpan Deadline = TimeSpan.FromSeconds(120);

    public static void Until(Func<bool> done, string what, float frameTime = 0.02f)
    {
        Stopwatch clock = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(clock.Elapsed < Deadline, "waited in vain for " + what);
            EngineLoop.RunFrame(frameTime);
            Thread.Sleep(1);
        }
    }
}
