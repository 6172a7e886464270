// Stand-in for the Android classes android.content.Context (the player's activity), android.content.ClipboardManager
// (its clipboard service) and android.content.ClipData, with the members the game calls. The installed package
// (name, version, label, signing certificate) is the one the player's settings describe; the clipboard keeps the
// clip last set.
using System.Collections.Generic;
using UnityEngine;

namespace AndroidHost
{
    [AndroidJavaStandIn("android.content.Context")]
    public class Context
    {
        public const string CLIPBOARD_SERVICE = "clipboard";

        readonly Dictionary<string, string> m_Package;
        readonly ClipboardManager m_Clipboard = new ClipboardManager();

        /// <param name="package">Name, Version, Label and Signature (the signing certificate as hex text).</param>
        public Context(Dictionary<string, string> package)
        {
            m_Package = package;
        }

        public string getPackageName() { return m_Package["Name"]; }
        public PackageManager getPackageManager() { return new PackageManager(m_Package); }
        public ApplicationInfo getApplicationInfo() { return new ApplicationInfo { Label = m_Package["Label"] }; }
        public AssetManager getAssets() { return new AssetManager(); }
        public object getSystemService(string name) { return name == CLIPBOARD_SERVICE ? m_Clipboard : null; }
    }

    [AndroidJavaStandIn("android.content.ClipboardManager")]
    public class ClipboardManager
    {
        ClipData m_Clip;

        public void setPrimaryClip(ClipData clip) { m_Clip = clip; }
        public ClipData getPrimaryClip() { return m_Clip; }
    }

    [AndroidJavaStandIn("android.content.ClipData")]
    public class ClipData
    {
        readonly Item m_Item;

        ClipData(Item item) { m_Item = item; }

        public static ClipData newPlainText(string label, string text) { return new ClipData(new Item(text)); }
        public Item getItemAt(int index) { return m_Item; }

        [AndroidJavaStandIn("android.content.ClipData$Item")]
        public class Item
        {
            readonly string m_Text;

            public Item(string text) { m_Text = text; }

            public string coerceToText(Context context) { return m_Text; }
        }
    }
}
