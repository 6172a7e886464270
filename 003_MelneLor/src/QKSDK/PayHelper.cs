/*
 * Turns payment commands from the game into HTTP requests and turns the replies back into
 * commands. AutoInit registers listeners for five commands. Each handler adds the current user's
 * identity to the command's own Params, plus role, server, channel and version when creating an
 * order, then posts them with CFunction.BuildRequestBuffer to a URL from SDKConfig.
 * CFunction.ParseWWW turns each reply into a QKSDKReturn: a nonzero ErrorCode becomes
 * CreatePayOrderFailed, and zero becomes a success command carrying ret.Content. A created order
 * goes either to the platform picker or straight to CreatePayOrderSuccess.
 */
using System;
using QKSDKUtils;

namespace QKSDK
{
    static class PayHelper
    {
        public static void AutoInit()
        {
            BindGameCommandListener();
        }

        private static void BindGameCommandListener()
        {
            QKCommand.RegListener(SDKCommand.ShowPayUI.Name, OnShowPayUI);
            QKCommand.RegListener(SDKCommand.UploadPayProve.Name, OnUpLoadPayProve);
            QKCommand.RegListener(SDKCommand.RequestCreatePayOrder.Name, OnRequestCreatePayOrder);
            QKCommand.RegListener(SDKCommand.RequestCreateWXPayOrderForApp.Name, OnRequestCreateWXPayOrderForApp);
            QKCommand.RegListener(SDKCommand.RequestCreateAliPayOrderForApp.Name, OnRequestCreateAliPayOrderForApp);
        }

        private static void OnShowPayUI(QKCommand cmd)
        {
            // When the adapter reports NeedAutoCreatePayOrder false, showing the pay UI creates
            // nothing here, and an order is then created only through RequestCreatePayOrder.
            if (SDKInstance.Adapter.NeedAutoCreatePayOrder)
            {
                CreatePayOrder(cmd);
            }
        }

        private static void OnUpLoadPayProve(QKCommand cmd)
        {
            // The terminal data is serialized so it travels as a single string parameter.
            cmd.Params["Terminal"] = JsonHelper.ToJson(SDKInstance.Terminal);

            NetTask.AutoFinish(new UnityEngine.WWW(SDKConfig.UserPayProveUrl, CFunction.BuildRequestBuffer(cmd)), OnUploadPayProveFinished);
        }

        private static void OnRequestCreatePayOrder(QKCommand cmd)
        {
            CreatePayOrder(cmd);
        }

        private static void CreatePayOrder(QKCommand cmd)
        {
            // These writes change the incoming command's Params, so the caller's own parameters
            // are posted alongside these fields, and any with the same names are overwritten.
            cmd.Params["UserId"] = SDKConfig.CurrUser.UserId;
            cmd.Params["Account"] = SDKConfig.CurrUser.Account;
            var gameData = SDKInstance.GameData;
            cmd.Params["RoleId"] = gameData.RoleId;
            cmd.Params["RoleName"] = gameData.RoleName;
            cmd.Params["ServerId"] = gameData.ServerId;
            cmd.Params["ServerName"] = gameData.ServerName;
            cmd.Params["Token"] = SDKConfig.CurrUser.Token;
            cmd.Params["Channel"] = SDKInstance.Adapter.ChannelName;
            cmd.Params["Version"] = SDKInstance.Adapter.Version;

            NetTask.AutoFinish(new UnityEngine.WWW(SDKConfig.CreatePayOrderUrl, CFunction.BuildRequestBuffer(cmd)), OnCreatePayOrderFinished);
        }

        private static void OnRequestCreateAliPayOrderForApp(QKCommand cmd)
        {
            cmd.Params["UserId"] = SDKConfig.CurrUser.UserId;
            cmd.Params["Token"] = SDKConfig.CurrUser.Token;

            NetTask.AutoFinish(new UnityEngine.WWW(SDKConfig.UserCreateAliPayOrderForAppUrl, CFunction.BuildRequestBuffer(cmd)), OnCreateAliPayOrderForAppFinished);
        }

        private static void OnRequestCreateWXPayOrderForApp(QKCommand cmd)
        {
            cmd.Params["UserId"] = SDKConfig.CurrUser.UserId;
            cmd.Params["Token"] = SDKConfig.CurrUser.Token;

            NetTask.AutoFinish(new UnityEngine.WWW(SDKConfig.UserCreateWXPayOrderForAppUrl, CFunction.BuildRequestBuffer(cmd)), OnCreateWXPayOrderForAppFinished);
        }

        private static void OnUploadPayProveFinished(UnityEngine.WWW www)
        {
            QKSDKReturn ret = CFunction.ParseWWW(www);
            SDKCommand.UploadPayProveFinish.AddParam("Result", JsonHelper.ToJson(ret)).Send();
        }

        private static void OnCreatePayOrderFinished(UnityEngine.WWW www)
        {
            QKSDKReturn ret = CFunction.ParseWWW(www);
            // Zero means success; any other code is passed on with the server's message.
            if (ret.ErrorCode != 0)
            {
                SDKCommand.CreatePayOrderFailed.AddParam("ErrorCode", ret.ErrorCode).AddParam("ErrorMsg", ret.ErrorMsg).Send();
            }
            else
            {
                // The picker appears only when both the adapter flag and
                // SDKInstance.EnableMultPayment hold. CPaymentPlatformSelectUI then sends
                // CreatePayOrderSuccess itself once a platform is chosen.
                if (SDKInstance.Adapter.IsSupportMultPayPlatform && SDKInstance.EnableMultPayment)
                {
                    SDKCommand.ShowPaymentPlatformSelectUI.AddParam("Order", ret.Content).Send();
                }
                else
                {
                    //ret.Content is json format of QKSDKPayOrder
                    SDKCommand.CreatePayOrderSuccess.AddParam("Order", ret.Content).Send();
                }
            }
        }

        private static void OnCreateAliPayOrderForAppFinished(UnityEngine.WWW www)
        {
            QKSDKReturn ret = CFunction.ParseWWW(www);
            if (ret.ErrorCode != 0)
            {
                // App-order failures reuse CreatePayOrderFailed, so a listener cannot tell them
                // from a regular order failure by command name alone.
                SDKCommand.CreatePayOrderFailed.AddParam("ErrorCode", ret.ErrorCode).AddParam("ErrorMsg", ret.ErrorMsg).Send();
            }
            else
            {
                SDKCommand.CreateAliPayOrderForAppFinished.AddParam("Content", ret.Content).Send();
            }
        }

        private static void OnCreateWXPayOrderForAppFinished(UnityEngine.WWW www)
        {
            QKSDKReturn ret = CFunction.ParseWWW(www);
            if (ret.ErrorCode != 0)
            {
                SDKCommand.CreatePayOrderFailed.AddParam("ErrorCode", ret.ErrorCode).AddParam("ErrorMsg", ret.ErrorMsg).Send();
            }
            else
            {
                SDKCommand.CreateWXPayOrderForAppFinished.AddParam("Content", ret.Content).Send();
            }
        }
    }
}
