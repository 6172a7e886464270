/*
 * Declares the named commands the SDK raises and listens for, one public static QKCommand per name
 * string, covering login, account binding, payment, verification codes, passwords, real-name
 * checks, game data and sharing. Code elsewhere matches commands by the string given here, as
 * SDKStatHelper does when it registers for GamePointMarkEvent through its Name. Most requests come
 * in pairs with a command that reports their outcome, named with a Finish or Finished suffix.
 */
using UnityEngine;
using QKSDKUtils;

namespace QKSDK {
    public class SDKCommand {
        /// <summary>
        /// Each field is created once, when the class is first used. The string passed to the
        /// constructor, not the field name, is what becomes the command's name.
        /// </summary>
        public static QKCommand ShowLoginUI = new QKCommand("ShowLoginUI");
        public static QKCommand ShowFacebookLoginUI = new QKCommand("ShowFacebookLoginUI");
        public static QKCommand RequestLoginOut = new QKCommand("RequestLoginOut");
        public static QKCommand SDKLoginFinish = new QKCommand("SDKLoginFinish");
        public static QKCommand SDKQuickLoginFinish = new QKCommand("SDKQuickLoginFinish");
        public static QKCommand SDKUserBindFinish = new QKCommand("SDKUserBindFinish");
        public static QKCommand SDKUserRegistFinish = new QKCommand("SDKUserRegistFinish");
        public static QKCommand SDKUserLoginSuccess = new QKCommand("SDKUserLoginSuccess");

        public static QKCommand CreatePayOrderFailed = new QKCommand("CreatePayOrderFailed");
        public static QKCommand CreatePayOrderSuccess = new QKCommand("CreatePayOrderSuccess");
        public static QKCommand ShowPaymentPlatformSelectUI = new QKCommand("ShowPaymentPlatformSelectUI");
        public static QKCommand UploadPayProve = new QKCommand("UploadPayProve");
        public static QKCommand UploadPayProveFinish = new QKCommand("UploadPayProveFinish");

        public static QKCommand RequestLogin = new QKCommand("RequestLogin");
        public static QKCommand RequestRegist = new QKCommand("RequestRegist");
        public static QKCommand RequestUserBind = new QKCommand("RequestUserBind");
        /// <summary>
        /// Unlike its neighbours, this name string drops the Request prefix and is just QuickLogin,
        /// so anything matching on the string has to use that spelling.
        /// </summary>
        public static QKCommand RequestQuickLogin = new QKCommand("QuickLogin");

        public static QKCommand ShowPayUI = new QKCommand("ShowPayUI");
        public static QKCommand RequestCreatePayOrder = new QKCommand("RequestCreatePayOrder");

        /// <summary>
        /// Both Finish and Finished suffixes occur (compare RequestUserCustomLogicFinished and
        /// RequestChangePasswordFinish), so each name must be matched with its exact spelling.
        /// </summary>
        public static QKCommand RequestSendVerCodeToPhone = new QKCommand("RequestSendVerCodeToPhone");
        public static QKCommand RequestSendVerCodeToPhoneFinish = new QKCommand("RequestSendVerCodeToPhoneFinish");

        public static QKCommand RequestBindPhoneNum = new QKCommand("RequestBindPhoneNum");
        public static QKCommand RequestBindPhoneNumFinish = new QKCommand("RequestBindPhoneNumFinish");


        public static QKCommand RequestAutoRegistLogin = new QKCommand("RequestAutoRegistLogin");

        public static QKCommand RequestGamePlayerInfo = new QKCommand("RequestGamePlayerInfo");

        public static QKCommand RequestUserCustomLogic = new QKCommand("RequestUserCustomLogic");
        public static QKCommand RequestUserCustomLogicFinished = new QKCommand("RequestUserCustomLogicFinished");

        public static QKCommand NotifyGameDataChange = new QKCommand("NotifyGameDataChange");
        public static QKCommand GameDataChangeEvent = new QKCommand("GameDataChangeEvent");
        /// <summary>
        /// SDKStatHelper registers for this command by Name and reads optional Type and Param
        /// entries from its Params to build one statistics record per event.
        /// </summary>
        public static QKCommand GamePointMarkEvent = new QKCommand("GamePointMarkEvent");

        public static QKCommand RequestRetrievePassword = new QKCommand("RequestRetrievePassword");
        public static QKCommand RequestRetrievePasswordFinished = new QKCommand("RequestRetrievePasswordFinished");


        public static QKCommand RequestChangePassword = new QKCommand("RequestChangePassword");
        public static QKCommand RequestChangePasswordFinish = new QKCommand("RequestChangePasswordFinish");


        public static QKCommand RequestRealNameAuthentication = new QKCommand("RequestRealNameAuthentication");
        public static QKCommand RequestRealNameAuthenticationFinish = new QKCommand("RequestRealNameAuthenticationFinish");


        public static QKCommand ShareToFaceBook = new QKCommand("ShareToFaceBook");
        public static QKCommand ShowRewardCenter = new QKCommand("ShowRewardCenter");
        public static QKCommand ShowActiveWebPage = new QKCommand("ShowActiveWebPage");

        // alipay
        public static QKCommand RequestCreateAliPayOrderForApp = new QKCommand("RequestCreateAliPayOrderForApp");
        public static QKCommand RequestCreateWXPayOrderForApp = new QKCommand("RequestCreateWXPayOrderForApp");

        public static QKCommand CreateAliPayOrderForAppFinished = new QKCommand("CreateAliPayOrderForAppFinished");
        public static QKCommand CreateWXPayOrderForAppFinished = new QKCommand("CreateWXPayOrderForAppFinished");

        public static QKCommand ShowAccountPassUI = new QKCommand("ShowAccountPassUI");
        public static QKCommand SendAccountPass = new QKCommand("SendAccountPass");
        
        public static QKCommand Notify9SPlayVIPFiveStar = new QKCommand("Notify9SPlayVIPFiveStar");
    }
}
