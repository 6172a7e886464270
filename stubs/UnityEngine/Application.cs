// Stand-in for the Unity engine (UnityEngine.Application): data paths from the player's settings
// (EngineLoop.SetDataPaths), the platform, Quit (seen by the player through EngineLoop.QuitRequested),
// OpenURL (logged), reachability, and the log-message events fed by Debug.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public partial class Application
    {
        internal static string s_DataPath;
        internal static string s_PersistentDataPath;
        internal static string s_StreamingAssetsPath;
        internal static string s_TemporaryCachePath;
        internal static string s_ResourcesPath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        static string Default(string value, string sub)
        {
            return value ?? Path.Combine(AppContext.BaseDirectory, sub);
        }

        public static string dataPath { get { return Default(s_DataPath, "Data"); } }
        public static string persistentDataPath { get { return Default(s_PersistentDataPath, "Persistent"); } }
        public static string streamingAssetsPath { get { return Default(s_StreamingAssetsPath, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Default(s_TemporaryCachePath, "Cache"); } }

        /// <summary>
        /// Always true in this stub; Unity gives false in the Editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static RuntimePlatform platform
        {
            get
            {
                // The game knows Windows and macOS desktops only; any other Unix desktop plays as the macOS one
                // (same paths and file:// URLs).
                return RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer : RuntimePlatform.OSXPlayer;
            }
        }

        /// <summary>
        /// Settable here and LAN until set; Unity's is read-only and reports the device's actual
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        internal static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            LogCallback threaded = logMessageReceivedThreaded;
            if (threaded != null) threaded(condition, stackTrace, type);
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }

        public static void Quit() { Quit(0); }

        public static void Quit(int exitCode)
        {
            if (EngineLoop.QuitRequested) return;
            EngineLoop.ExitCode = exitCode;
            EngineLoop.QuitRequested = true;
            PlayerPrefs.SaveIfLoaded();
            Action handler = quitting;
            if (handler != null) handler();
        }

        /// <summary>
        /// Only logs the URL; Unity opens it with the system's handler, such as the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        WebGLPlayer = 17,
    }

    public enum NetworkReachability
    {
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }
}
