using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidHost;
using LuaInterface;
using QKSDKUtils;
using Xunit;

// Device utilities and the SDK's package info: the game's JNI and AndroidJavaObject calls, against the Android
// host's stand-ins that the player loads, with the activity the player makes from its settings.
[Collection("Engine")]
public class DeviceTests
{
    public DeviceTests() { Game.Boot(); }

    [Fact]
    public void PackageInfoIsReadThroughJniAndHashed_AndTheStatsCarryIt()
    {
        Dictionary<string, string> package = Game.Package();
        QKSDKPackageInfo info = QKSDK.SDKPackage.GetPackageInfo();
        Assert.Equal(package["Name"], info.PackageName);
        Assert.Equal(package["Version"], info.PackageVersion);
        Assert.Equal(package["Label"], info.ApplicationName);
        Assert.Equal(CConvert.ToMd5String(package["Signature"]), info.PackageSign);
        // The MD5 of the game assembly, read from the package's assets.
        Assert.Equal(CConvert.ToMd5String(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assembly-CSharp.dll"))), info.PackageMd5);
        Assert.Equal(package["Name"] + "," + package["Signature"] + "," + CConvert.ToMd5String(package["Signature"]), AndroidJNIiiiiclass.GetPackageSign());

        // A mark event, as a script sends it, reaches the stats server with the package.
        int seen = Game.Servers.Received.Count;
        QKSDK.SDKCommand.GamePointMarkEvent.AddParam("Type", "1").Send();
        string stats = null;
        Wait.Until(() => { lock (Game.Servers.Received) return (stats = Game.Servers.Received.Skip(seen).FirstOrDefault(line => line.StartsWith("stats "))) != null; }, "the stats");
        Assert.Contains("&Version=" + package["Version"] + "&Package=" + package["Name"] + "&", stats);

        // Without an activity the chain breaks at the first call and nothing is read.
        Context activity = UnityPlayer.currentActivity;
        UnityPlayer.currentActivity = null;
        try { Assert.Equal(",,", AndroidJNIiiiiclass.GetPackageSign()); }
        finally { UnityPlayer.currentActivity = activity; }
    }

    [Fact]
    public void TheGameAssemblysChecksumReachesTheLuaFunction_AsTheFileOverloadGivesIt()
    {
        LuaState lua = LuaClient.GetMainState();
        lua.DoString("function OnDllChecksum(obj, md5) DllChecksum = md5 end");
        ClassCfg.ClassAAABBBCCC(null, lua.GetFunction("OnDllChecksum"));
        Wait.Until(() => lua.DoString("return DllChecksum")[0] != null, "the checksum");
        Assert.Equal(new object[] { ClassCfg.ClassAAABBBCCC("/Assembly-CSharp.dll") }, lua.DoString("return DllChecksum"));
    }

    [Fact]
    public void ClipboardKeepsTheTextSetFromLua()
    {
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
        }
    }
}
