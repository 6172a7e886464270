/*
 * Static facade over the SDK for game code. It sends login, bind and pay commands and reads the
 * current user's guest flag, user id, source type and cached account. It also hands out the
 * listener's login-success and server-full events. While no user is signed in, the user getters
 * fall back to false or an empty string.
 */
using QKSDK;
using System;
using System.Collections.Generic;
/// <summary>
///  游戏SDK逻辑
/// </summary>
public class GamePlatformLogic 
{
    public const string LIB_NAME = "GamePlatformLogic";

    public GamePlatformLogic()
    {
    }

    public static void ShowBind()
    {
        // ShowBind and ShowLogin differ only in the Type value they send to the login UI, 3 here
        // and 0 in ShowLogin.
        QKSDK.SDKCommand.ShowLoginUI.AddParam("Type", 3).Send();
    }

    public static bool GetGuestMode()
    {
        if (SDKInstance.CurrentUser != null)
        {
            // Only a GuestMode of exactly 1 counts as guest mode.
            return 1 == SDKInstance.CurrentUser.GuestMode;
        }
        return false;
    }

    public static string GetCurrCacheAccount()
    {
        return SDKInstance.CurrCacheAccount;
    }

    public static string GetCurrUserId()
    {
        if (SDKInstance.CurrentUser == null)
        {
            return String.Empty;
        }
        return SDKInstance.CurrentUser.UserId;
    }

    public static void ShowLogin()
    {
        QKSDK.SDKCommand.ShowLoginUI.AddParam("Type", 0).Send();
    }

    public static QKEvent EvtLoginSuccess()
    {
        // Both event getters read from the single GameQKSDKListener instance, so subscribers share
        // one event object each.
        return GameQKSDKListener.Single.OnLoginSuccess;
    }

    public static QKEvent EvtServerFull()
    {
        return GameQKSDKListener.Single.OnServerFull;
    }

    public static void ShowPayUI(string str)
    {
        // The product id is the fixed prefix with str appended, the count is always "1", and
        // ExtParam is an empty dictionary passed through MemoryManage.Create.
        QKSDK.SDKCommand.ShowPayUI.AddParam("ProductId", "com.briritra.wanjun.gold"+str).AddParam("ProductCount", "1")
            .AddParam("ExtParam", MemoryManage.Create<Dictionary<string,string>>(new Dictionary<string,string>())).Send();
    }
    public static string AccountFromType()
    {
        if (SDKInstance.CurrentUser != null)
        {
            return SDKInstance.CurrentUser.FromType;
        }
        return String.Empty;
    }
}
