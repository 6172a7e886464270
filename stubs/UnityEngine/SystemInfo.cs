// Stand-in for the Unity engine (UnityEngine.SystemInfo, UnityEngine.Screen, UnityEngine.QualitySettings):
// facts about this machine, a fixed screen size and the quality levels.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public sealed partial class SystemInfo
    {
        public static string deviceModel { get { return Environment.OSVersion.Platform + " PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return Environment.OSVersion.VersionString; } }
        /// <summary>
        /// This is how many megabytes the .NET garbage collector may use, which a process memory
        /// limit can make smaller than the machine's RAM that Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        /// <summary>
        /// Always 0 in this stub, while Unity reports the graphics card's memory in megabytes.
        /// </summary>
        public static int graphicsMemorySize { get { return 0; } }

        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }

    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

    public sealed partial class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public sealed partial class QualitySettings
    {
        static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int s_Level = 3;

        public static string[] names { get { return (string[])s_Names.Clone(); } }
        public static void SetQualityLevel(int index) { s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1); }
    }
}
