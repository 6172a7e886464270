// Stand-in for the Android classes android.content.pm.PackageManager, PackageInfo, Signature and ApplicationInfo,
// with the members the game calls: the one installed package is the player's, as its settings describe it.
using System.Collections.Generic;
using UnityEngine;

namespace AndroidHost
{
    [AndroidJavaStandIn("android.content.pm.PackageManager")]
    public class PackageManager
    {
        readonly Dictionary<string, string> m_Package;

        internal PackageManager(Dictionary<string, string> package)
        {
            m_Package = package;
        }

        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            return new PackageInfo { versionName = m_Package["Version"], signatures = new[] { new Signature(m_Package["Signature"]) } };
        }

        public string getApplicationLabel(ApplicationInfo info) { return info.Label; }
    }

    [AndroidJavaStandIn("android.content.pm.PackageInfo")]
    public class PackageInfo
    {
        public string versionName;
        public Signature[] signatures;
    }

    [AndroidJavaStandIn("android.content.pm.Signature")]
    public class Signature
    {
        readonly string m_Chars;

        internal Signature(string chars) { m_Chars = chars; }

        public string toCharsString() { return m_Chars; }
    }

    [AndroidJavaStandIn("android.content.pm.ApplicationInfo")]
    public class ApplicationInfo
    {
        internal string Label;
    }
}
