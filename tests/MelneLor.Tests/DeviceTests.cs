using System;
using System.IO;
using AndroidHost;
using LuaInterface;
using QKSDKUtils;
using Xunit;

// Job 32 (device utilities) and the SDK's package info: the game's JNI and AndroidJavaObject calls, against the
// Android host's stand-ins that the player loads, with the activity TestSetup makes as the player does at start.
public class DeviceTests
{
    [Fact]
    public void PackageInfoIsReadThroughJniAndHashed()
    {
        QKSDKPackageInfo info = QKSDK.SDKPackage.GetPackageInfo();
        Assert.Equal(TestSetup.Package["Name"], info.PackageName);
        Assert.Equal(TestSetup.Package["Version"], info.PackageVersion);
        Assert.Equal(TestSetup.Package["Label"], info.ApplicationName);
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", info.PackageSign);
        // The MD5 of the game assembly, read from the package's assets.
        Assert.Equal(CConvert.ToMd5String(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assembly-CSharp.dll"))), info.PackageMd5);
        Assert.Equal("com.example.game,abc,900150983cd24fb0d6963f7d28e17f72", AndroidJNIiiiiclass.GetPackageSign());

        // Without an activity the chain breaks at the first call and nothing is read.
        Context activity = UnityPlayer.currentActivity;
        UnityPlayer.currentActivity = null;
        try { Assert.Equal(",,", AndroidJNIiiiiclass.GetPackageSign()); }
        finally { UnityPlayer.currentActivity = activity; }
    }

    [Fact]
    public void ClipboardKeepsTheTextSetFromLua()
    {
        LuaClient client = new LuaClient();
        Context activity = UnityPlayer.currentActivity;
        try
        {
            Assert.Equal(new object[] { "copied" }, LuaClient.GetMainState().DoString("Clipboard.SetText('copied') return Clipboard.GetText()"));
            UnityPlayer.currentActivity = null;
            Assert.Equal(string.Empty, Clipboard.GetText());
        }
        finally
        {
            UnityPlayer.currentActivity = activity;
            client.Destroy();
        }
    }
}
