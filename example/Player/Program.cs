// The example player: the host's part of a Unity player and no more. It reads its settings, makes the first
// object with the start component (Boot), runs frames until Application.Quit or the frame limit, and prints the
// log (the engine stand-in writes it to the console).
//   dotnet run --project example/Player -- [--frames N] [--settings FILE] [--data DIR]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;
using AndroidHost;
using UnityEngine;

static class Program
{
    class Settings
    {
        public string StreamingAssets { get; set; }
        public string PersistentData { get; set; }
        public int FrameRate { get; set; }
        public Dictionary<string, string> Hosts { get; set; }
        public Dictionary<string, string> SDK { get; set; }
        public Dictionary<string, string> Package { get; set; }
    }

    static int Main(string[] args)
    {
        string here = AppContext.BaseDirectory;
        string settingsFile = Path.Combine(here, "settings.json");
        string dataDir = null;
        int frames = int.MaxValue;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
            else if (args[i] == "--settings") settingsFile = args[i + 1];
            else if (args[i] == "--data") dataDir = args[i + 1];
        }
        Settings settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(settingsFile));
        string streaming = Path.GetFullPath(Path.Combine(here, settings.StreamingAssets));
        string persistent = Path.GetFullPath(dataDir ?? Path.Combine(here, settings.PersistentData));
        Directory.CreateDirectory(persistent);
        EngineLoop.SetDataPaths(here, persistent, streaming, Path.Combine(persistent, "Cache"), Path.Combine(here, "Resources"));
        foreach (KeyValuePair<string, string> host in settings.Hosts ?? new Dictionary<string, string>())
            EngineLoop.MapHost(host.Key, host.Value);
        QKSDKPlugin.Params = settings.SDK ?? new Dictionary<string, string>();
        UnityPlayer.currentActivity = new Context(settings.Package);

        new GameObject("Boot").AddComponent<Boot>();

        float frameTime = 1f / Math.Max(1, settings.FrameRate);
        Stopwatch clock = Stopwatch.StartNew();
        for (int frame = 0; frame < frames && !EngineLoop.QuitRequested; frame++)
        {
            EngineLoop.RunFrame(frameTime);
            int wait = (int)((frame + 1) * frameTime * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
        return EngineLoop.ExitCode;
    }
}
