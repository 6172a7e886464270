using UnityEngine;
using Xunit;

// Job 32 (device utilities): the game's JNI and AndroidJavaObject calls, against an Android side made of
// the Java classes it names.
public class DeviceTests
{
    [AndroidJavaStandIn("com.unity3d.player.UnityPlayer")]
    public class UnityPlayer
    {
        public static Activity currentActivity;
    }

    [AndroidJavaStandIn("android.content.Context")]
    public class Context
    {
        public static string CLIPBOARD_SERVICE = "clipboard";
    }

    [AndroidJavaStandIn("android.content.ClipData")]
    public class ClipData
    {
        public string Text;
        public static ClipData data(string text) { return new ClipData { Text = text }; }
        public override string ToString() { return Text; }
    }

    public class ClipboardService
    {
        ClipData m_Clip;
        public void setPrimaryClip(ClipData clip) { m_Clip = clip; }
        public ClipData getPrimaryClip() { return m_Clip; }
    }

    public class Signature
    {
        public string toCharsString() { return "abc"; }
    }

    public class PackageInfo
    {
        public Signature[] signatures = { new Signature() };
    }

    public class PackageManager
    {
        public PackageInfo getPackageInfo(string packageName, int flags)
        {
            return packageName == "com.example.game" && flags == 64 ? new PackageInfo() : null;
        }
    }

    public class Activity
    {
        public ClipboardService Clipboard = new ClipboardService();
        public string getPackageName() { return "com.example.game"; }
        public PackageManager getPackageManager() { return new PackageManager(); }
        public object getSystemService(string name) { return name == "clipboard" ? Clipboard : null; }
    }

    [Fact]
    public void PackageSignIsReadThroughJniAndHashed()
    {
        UnityPlayer.currentActivity = new Activity();
        Assert.Equal("com.example.game,abc,900150983cd24fb0d6963f7d28e17f72", AndroidJNIiiiiclass.GetPackageSign());

        // Without an activity the chain breaks at the first call and nothing is read.
        UnityPlayer.currentActivity = null;
        Assert.Equal(",,", AndroidJNIiiiiclass.GetPackageSign());
    }

    [Fact]
    public void ClipboardTextRoundTripsThroughTheClipboardService()
    {
        UnityPlayer.currentActivity = new Activity();
        Clipboard.SetText("copied");
        Assert.Equal("copied", Clipboard.GetText());

        UnityPlayer.currentActivity = null;
        Assert.Equal(string.Empty, Clipboard.GetText());
    }
}
