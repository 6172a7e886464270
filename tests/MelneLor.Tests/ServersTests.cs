using System;
using MonoEX;
using OOSync;
using QKSDK;
using QKSDKUtils;
using SmallJson;
using Xunit;

/// <summary>
/// The SDK's account and payment commands (UserHelper, PayHelper, CFunction, NetTask on the frame loop) as the program
/// takes them: its listener (GameQKSDKListener), its SDK plug-in (stubs/QKSDKPlugin) and the stand-in servers of Game.Boot.
/// </summary>
[Collection("Engine")]
public class ServersSdkTests
{
    public ServersSdkTests()
    {
        Game.Boot();
    }

    static string Account { get { return (string)Game.Player["SDK"]["Account"]; } }

    /// <summary>
    /// The program is logged in as this account and has entered the game server with it: after each login the entry
    /// script enters the server again, and the synced player is this user's.
    /// </summary>
    static bool In(string account)
    {
        QKSDKUser user = GameQKSDKListener.Single.QKSDKUser;
        SyncObj ply = Singleton<OOSyncClient>.Single.GetObject(0, "ply", false);
        return user != null && user.Account == account && ply != null && ply.GetValue("uid") == user.UserId;
    }

    /// <summary>Sends a login command and waits until the program has entered the game server as this account.</summary>
    static void LogIn(QKCommand command, string account, string password)
    {
        string token = GameQKSDKListener.Single.TokenStr;
        command.AddParam("Account", account).AddParam("Password", password).AddParam("FromType", "QK").Send();
        Wait.Until(() => GameQKSDKListener.Single.TokenStr != token && In(account), account + " to enter the game server");
    }

    [Fact]
    public void AnAccountRegistersThenLogsIn_AWrongPasswordFails()
    {
        Wait.Until(() => In(Account), "the start's login");
        try
        {
            LogIn(SDKCommand.RequestRegist, "erin", "pw");
            string id = GameQKSDKListener.Single.QKSDKUser.UserId;

            SDKCommand.RequestLogin.AddParam("Account", "erin").AddParam("Password", "bad").AddParam("FromType", "QK").Send();
            Wait.Until(() => GameQKSDKListener.Single.QKSDKUser == null, "the wrong password to fail");

            LogIn(SDKCommand.RequestLogin, "erin", "pw");
            Assert.Equal(id, GameQKSDKListener.Single.QKSDKUser.UserId);
        }
        finally
        {
            // The start's account, logged in again.
            LogIn(SDKCommand.RequestLogin, Account, (string)Game.Player["SDK"]["Password"]);
        }
    }

    [Fact]
    public void APayOrderComesBackUnpaid()
    {
        Wait.Until(() => In(Account), "the start's login");
        string order = null;
        QKCommand.QKCommandListener onOrder = cmd => order = cmd.GetParamAsString("Order");
        QKCommand.RegListener("CreatePayOrderSuccess", onOrder);
        try
        {
            SDKCommand.RequestCreatePayOrder.AddParam("ProductId", "gold1").AddParam("ProductCount", "1").Send();
            Wait.Until(() => order != null, "the pay order");
        }
        finally { QKCommand.UnRegListener("CreatePayOrderSuccess", onOrder); }
        QKSDKPayOrder made = JSerializer.Deserialize<QKSDKPayOrder>(order);
        Assert.Equal("gold1", made.ProductId);
        Assert.Equal(GameQKSDKListener.Single.QKSDKUser.UserId, made.UserId);
        // The role is the synced player's (GameQKSDKListener.FillGameData).
        Assert.Equal(Account, made.RoleName);
        Assert.Equal(Servers.AccountCentre.Unpaid, made.State);
    }
}
