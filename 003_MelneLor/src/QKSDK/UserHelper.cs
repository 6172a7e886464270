/*
 * Handles account commands (login, register, quick login, binding, passwords, phone, real-name,
 * game data) by turning each into an HTTP request and each reply into SDK state and an outgoing
 * finish command. AutoInit registers one QKCommand listener per command name. Each handler adds
 * any needed params and posts CFunction.BuildRequestBuffer output through NetTask.AutoFinish,
 * naming a completion callback. Callbacks parse the reply with CFunction.ParseWWW, update
 * SDKConfig or the keychain when ErrorCode is 0, and send a result command. The login-type
 * callbacks read the three static temp fields, which always hold whatever the most recent request
 * handler stored.
 */
using System;
using System.Collections.Generic;
using QKSDKUtils;
using UnityEngine;
namespace QKSDK
{
	internal static class UserHelper
	{
		/// <summary>
		/// Credentials captured when a login, register or bind request is sent, and read later by
		/// the completion callbacks to store the user in SDKConfig.
		/// </summary>
		private static string mTempAccount = string.Empty;
		private static string mTempPassword = string.Empty;
		private static string mTempFromType = string.Empty;
		
		/// <summary>
		/// Must run before the game sends any of the commands below, or they reach no listener.
		/// </summary>
		public static void AutoInit ()
		{
			BindGameCommandListener ();
		}

		private static void BindGameCommandListener ()
		{
			QKCommand.RegListener (SDKCommand.RequestLogin.Name, new QKCommand.QKCommandListener (OnRequestLogin));
			QKCommand.RegListener (SDKCommand.RequestRegist.Name, new QKCommand.QKCommandListener (OnRequestRegist));
			QKCommand.RegListener (SDKCommand.RequestLoginOut.Name, new QKCommand.QKCommandListener (OnRequestLoginOut));
			QKCommand.RegListener (SDKCommand.RequestUserBind.Name, new QKCommand.QKCommandListener (OnRequestUserBind));
			QKCommand.RegListener (SDKCommand.RequestQuickLogin.Name, new QKCommand.QKCommandListener (OnRequestQuickLogin));
			QKCommand.RegListener (SDKCommand.RequestBindPhoneNum.Name, new QKCommand.QKCommandListener (OnRequestBindPhoneNum));
			QKCommand.RegListener (SDKCommand.NotifyGameDataChange.Name, new QKCommand.QKCommandListener (OnNotifyGameDataChange));
			QKCommand.RegListener (SDKCommand.RequestChangePassword.Name, new QKCommand.QKCommandListener (OnRequestChangePassword));
			QKCommand.RegListener (SDKCommand.RequestUserCustomLogic.Name, new QKCommand.QKCommandListener (OnRequestUserCustomLogic));
			QKCommand.RegListener (SDKCommand.RequestAutoRegistLogin.Name, new QKCommand.QKCommandListener (OnRequestAutoRegistLogin));
			QKCommand.RegListener (SDKCommand.RequestRetrievePassword.Name, new QKCommand.QKCommandListener (OnRequestRetrievePassword));
			QKCommand.RegListener (SDKCommand.RequestSendVerCodeToPhone.Name, new QKCommand.QKCommandListener (OnRequestSendVerCodeToPhone));
			QKCommand.RegListener (SDKCommand.RequestRealNameAuthentication.Name, new QKCommand.QKCommandListener (OnRequestRealNameAuthentication));
		}

		/// <summary>
		/// Logout clears SDKConfig and then reports through the listener's failure callback with
		/// code -1 and an empty message, so a game sees logout as "not logged in".
		/// </summary>
		private static void OnRequestLoginOut (QKCommand cmd)
		{
			SDKConfig.LoginOut ();
			if (SDKInstance.Listener != null) {
				SDKInstance.Listener.OnSDKLoginFailed (-1, string.Empty);
			}
		}
		
		private static void OnRequestUserBind (QKCommand cmd)
		{
			// The cast throws if FromType is missing or not a string, while "as" leaves Password
			// and Account null in that case.
			mTempFromType = (string)cmd.Params ["FromType"];
			mTempPassword = cmd.Params ["Password"] as string;
			mTempAccount = cmd.Params ["Account"] as string;
			
			// Binding needs a logged-in user: the current UserId and Token are added so the server
			// knows which account to bind.
			cmd.Params ["UserId"] = SDKConfig.CurrUser.UserId;
			cmd.Params ["Token"] = SDKConfig.CurrUser.Token;
				                
			NetTask.AutoFinish (new WWW (SDKConfig.BindUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestUserBindFinished);
		}
		
		private static void OnRequestLogin (QKCommand cmd)
		{
			mTempFromType = (string)cmd.Params ["FromType"];
			mTempPassword = cmd.Params ["Password"] as string;
			mTempAccount = cmd.Params ["Account"] as string;

			NetTask.AutoFinish (new WWW (SDKConfig.LoginUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestLoginFinished);
		}

		private static void OnRequestRegist (QKCommand cmd)
		{
			mTempFromType = (string)cmd.Params ["FromType"];
			mTempPassword = cmd.Params ["Password"] as string;
			mTempAccount = cmd.Params ["Account"] as string;
			NetTask.AutoFinish (new WWW (SDKConfig.RegistUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestRegistFinished);
		}

		/// <summary>
		/// Quick login always uses FromType "QK". If guest credentials were saved by an earlier
		/// guest login, it logs in with them; otherwise it asks the quick-register URL for a new
		/// account. Both paths finish in OnRequestQuickLoginFinished.
		/// </summary>
		private static void OnRequestQuickLogin (QKCommand cmd)
		{
			mTempFromType = "QK";
			if (SDKKeyChain.Contain ("TempAccount") && SDKKeyChain.Contain ("TempPassword")) {
				mTempAccount = SDKKeyChain.GetValue ("TempAccount");
				mTempPassword = SDKKeyChain.GetValue ("TempPassword");
				cmd.Params ["Account"] = mTempAccount;
				cmd.Params ["Password"] = mTempPassword;
				cmd.Params ["FromType"] = mTempFromType;
				NetTask.AutoFinish (new WWW (SDKConfig.LoginUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestQuickLoginFinished);
			} else {
				cmd.Params ["FromType"] = mTempFromType;
				NetTask.AutoFinish (new WWW (SDKConfig.QuickRegistUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestQuickLoginFinished);
			}
		}
		
		
		/// <summary>
		/// Reuses the normal login callback, so a successful auto-register is reported as
		/// SDKLoginFinish.
		/// </summary>
		private static void OnRequestAutoRegistLogin (QKCommand cmd)
		{
			mTempFromType = (string)cmd.Params ["FromType"];
			mTempPassword = cmd.Params ["Password"] as string;
			mTempAccount = cmd.Params ["Account"] as string;
			NetTask.AutoFinish (new WWW (SDKConfig.AutoRegistLogin, CFunction.BuildRequestBuffer (cmd)), OnRequestLoginFinished);
		}
		
		
		/// <summary>
		/// Posts to the same AutoRegistLogin URL but leaves user state alone and only forwards the
		/// raw reply fields.
		/// </summary>
		private static void OnRequestUserCustomLogic (QKCommand cmd)
		{
			NetTask.AutoFinish (new WWW (SDKConfig.AutoRegistLogin, CFunction.BuildRequestBuffer (cmd)), OnRequestUserCustomLogicFinished);
		}
		
		
		private static void OnRequestBindPhoneNum (QKCommand cmd)
		{
			cmd.Params ["UserId"] = SDKConfig.CurrUser.UserId;
			cmd.Params ["Token"] = SDKConfig.CurrUser.Token;
			NetTask.AutoFinish (new WWW (SDKConfig.PhoneBindUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestBindPhoneNumFinished);
		}
		
		/// <summary>
		/// The game data is serialised once and used both for the local event and for the upload.
		/// Each step has its own empty catch, so a failure in the event (for example no current
		/// user) does not stop the upload.
		/// </summary>
		private static void OnNotifyGameDataChange (QKCommand cmd)
		{
			string gameData = JsonHelper.ToJson(SDKInstance.GameData);
			try{
			SDKCommand.GameDataChangeEvent.AddParam ("UserId", SDKInstance.CurrentUser.UserId).AddParam ("Type", cmd.Params ["Type"]).AddParam ("Data", gameData).Send ();
			}catch
			{
			}
			
			try {
			cmd.Params ["UserId"] = SDKConfig.CurrUser.UserId;
			cmd.Params ["Token"] = SDKConfig.CurrUser.Token;
			cmd.Params ["GameData"] = gameData;
			NetTask.AutoFinish (new WWW (SDKConfig.UserGameData, CFunction.BuildRequestBuffer (cmd)), OnNotifyGameDataChangeFinished);
			}
			catch{
			}
		}
		
		private static void OnRequestRetrievePassword (QKCommand cmd)
		{
			NetTask.AutoFinish (new WWW (SDKConfig.UserRetrievePasswordUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestRetrievePasswordFinished);
		}
		
		private static void OnRequestChangePassword (QKCommand cmd)
		{
			NetTask.AutoFinish (new WWW (SDKConfig.UserChangePasswordUrl, CFunction.BuildRequestBuffer (cmd)), OnOnRequestChangePasswordFinished);
		}
		
		private static void OnRequestSendVerCodeToPhone (QKCommand cmd)
		{
			NetTask.AutoFinish (new WWW (SDKConfig.SendVerCodeToPhoneUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestSendVerCodeToPhoneFinished);
		}
		
		private static void OnRequestRealNameAuthentication (QKCommand cmd)
		{
			cmd.Params ["UserId"] = SDKConfig.CurrUser.UserId;
			cmd.Params ["Token"] = SDKConfig.CurrUser.Token;
			NetTask.AutoFinish (new WWW (SDKConfig.RealNameAuthenticationUrl, CFunction.BuildRequestBuffer (cmd)), OnRequestRealNameAuthenticationFinished);
		}
		
		/// <summary>
		/// On success the bound account replaces the current user, using the credentials captured
		/// at request time. The saved guest credentials are deleted so that quick login no longer
		/// signs in as the guest.
		/// </summary>
		private static void OnRequestUserBindFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			if (tempReturn.ErrorCode == 0) {
				QKSDKUser user = JsonHelper.FromJson<QKSDKUser> (tempReturn.Content);
				SDKConfig.SetCurrUser(mTempFromType,mTempAccount,mTempPassword,user);
				SDKKeyChain.Remove ("TempAccount");
				SDKKeyChain.Remove ("TempPassword");
			} 
			// Sent on both success and failure; the receiver checks the ErrorCode inside Result.
			SDKCommand.SDKUserBindFinish.AddParam ("Result", tempReturn).Send ();
		}
		
		private static void OnRequestRegistFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			NotifyUserLogin(tempReturn);
			SDKCommand.SDKUserRegistFinish.AddParam ("Result", tempReturn).Send ();
		}
		
		private static void OnRequestQuickLoginFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			NotifyUserLogin(tempReturn);
			SDKCommand.SDKQuickLoginFinish.AddParam ("Result", tempReturn).Send ();
		}

		private static void OnRequestLoginFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			NotifyUserLogin(tempReturn);
			// Unlike register and quick login, which pass the QKSDKReturn object, login sends
			// Result as a JSON string.
			SDKCommand.SDKLoginFinish.AddParam ("Result", JsonHelper.ToJson (tempReturn)).Send ();
		}
		
		private static void OnRequestBindPhoneNumFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			if (tempReturn.ErrorCode == 0) {
				// Only the phone number is copied from the reply; the rest of the current user is
				// kept.
				QKSDKUser user = JsonHelper.FromJson<QKSDKUser> (tempReturn.Content);
				SDKConfig.CurrUser.PhoneNum = user.PhoneNum;
			} 

			SDKCommand.RequestBindPhoneNumFinish.AddParam ("ErrorCode", tempReturn.ErrorCode).Send ();
		}
		
		private static void OnRequestUserCustomLogicFinished (WWW www)
		{
			
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			// Unlike the other callbacks, this one checks the parsed result for null and sends
			// nothing in that case.
			if (tempReturn != null) {
				SDKCommand.RequestUserCustomLogicFinished.AddParam ("Code", tempReturn.ErrorCode.ToString ()).AddParam ("Head", tempReturn.ErrorMsg).AddParam ("Content", CFunction.NullStringToEmpty (tempReturn.Content)).Send ();
			}
		}
		
		/// <summary>
		/// The reply is only logged; no command is sent back to the game.
		/// </summary>
		private static void OnNotifyGameDataChangeFinished (WWW www)
		{
			if (string.IsNullOrEmpty (www.error)) {
				Debug.Log (www.text);
			} else {
				Debug.Log (www.error);
			}
		}
		
		private static void OnRequestRetrievePasswordFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			SDKCommand.RequestRetrievePasswordFinished.AddParam ("ErrorCode", tempReturn.ErrorCode).Send ();
		}
		
		private static void OnOnRequestChangePasswordFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			SDKCommand.RequestChangePasswordFinish.AddParam ("ErrorCode", tempReturn.ErrorCode).Send ();
		}
		
		private static void OnRequestSendVerCodeToPhoneFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			SDKCommand.RequestSendVerCodeToPhoneFinish.AddParam ("ErrorCode", tempReturn.ErrorCode).Send ();
		}
		
		private static void OnRequestRealNameAuthenticationFinished (WWW www)
		{
			QKSDKReturn tempReturn = CFunction.ParseWWW (www);
			if (tempReturn.ErrorCode == 0) {
				// On success the flag is set locally, so the current user shows as authenticated
				// without a new login.
				SDKConfig.CurrUser.RealAuth = 1;
			}
			SDKCommand.RequestRealNameAuthenticationFinish.AddParam ("ErrorCode", tempReturn.ErrorCode).Send ();
		}
		
		/// <summary>
		/// Shared by register, login, auto-register and quick login. ErrorCode 0 deserialises the
		/// user and makes it current; any other code goes to the listener's failure callback with
		/// the server's code and message.
		/// </summary>
		private static void NotifyUserLogin(QKSDKReturn tempReturn)
		{
			if (tempReturn.ErrorCode == 0) {
				QKSDKUser CurrUserTemp = JsonHelper.FromJson<QKSDKUser> (tempReturn.Content);
				// For guest accounts (GuestMode 1), the server-issued account is saved to the
				// keychain under the keys OnRequestQuickLogin reads.
				if(CurrUserTemp.GuestMode==1)
				{
					mTempAccount = CurrUserTemp.Account;
					// The account string is stored as both account and password; quick login sends
					// these two values back as Account and Password.
					mTempPassword = CurrUserTemp.Account;
					SDKKeyChain.AddValue("TempAccount", mTempAccount);
					SDKKeyChain.AddValue("TempPassword", mTempPassword);
				}
				SDKConfig.SetCurrUser(mTempFromType,mTempAccount,mTempPassword,CurrUserTemp);
				if(SDKInstance.Listener != null)
				{
					// The last user and zone cookies are written only when a listener is set, but
					// SDKUserLoginSuccess below is sent either way.
					SDKCookie.SetValue("LastLoginUserId",CurrUserTemp.UserId);
					SDKCookie.SetValue("LastLoginZoneId",CurrUserTemp.LastLoginZone);
					SDKInstance.Listener.OnSDKLoginSuccess(CurrUserTemp);
				}
				SDKCommand.SDKUserLoginSuccess.AddParam("Result", tempReturn.Content).Send();
				
			}
			else {
				if (SDKInstance.Listener != null) {
					SDKInstance.Listener.OnSDKLoginFailed (tempReturn.ErrorCode, tempReturn.ErrorMsg);
				}
			}
		}
		
	}
}
