/*
 * Bridges the QK SDK account login to the game server and routes server push messages to the
 * game's sync dispatchers. The flow goes like this: OnSDKLoginSuccess stores the SDK user and
 * resolves the last server. OnSDKSelSVRSuccess then posts an encrypted entry request to the
 * gateway, and onLoginFinished decrypts the reply and connects GameNetService to the returned IP
 * and port. The ServerLinkReady command then triggers OnGameNetConnected, which sends request 99
 * (UserLogin); its reply fires OnLoginSuccess and stores TokenStr. The stored SDK user is shared
 * by all these steps, so SDK login must succeed before server selection or connection.
 */
using QKSDK;
using QKSDKUtils;
using QKSDKExtend;
using System;
using System.IO;
using UnityEngine;
using OOSync;

public class GameQKSDKListener : ISDKListener {
    /// <summary>
    /// Set by OnSDKLoginSuccess, cleared by OnSDKLoginFailed, and read by server selection, the
    /// game-server login request and the QKSDKUser property.
    /// </summary>
    QKSDKUtils.QKSDKUser mSDKUser;
    /// <summary>
    /// Raised when the game server answers UserLogin with "r" equal to "0".
    /// </summary>
    QKEvent mEventLoginSuccess = MemoryManage.Create(new QKEvent());
    /// <summary>
    /// Raised when the gateway returns error code 5; no tip is shown in that case.
    /// </summary>
    QKEvent mEventServerFull = MemoryManage.Create(new QKEvent());
	/// <summary>
	/// Empty until a successful UserLogin reply supplies its "Token" value.
	/// </summary>
	public string TokenStr = string.Empty; 


    /// <summary>
    /// The constructor is private, so instances come only from Single, and these network and
    /// command handlers are registered when that instance is first created.
    /// </summary>
    private GameQKSDKListener() {
        GameNetService.AddListener("_Sync", OnNotifySync);
        GameNetService.AddListener("CSync", OnNotifyCustomSync);
        GameNetService.AddListener("FSync", OnNotifyFightSync);

        QKCommand.RegListener(NetCommand.ServerLinkReady.Name, OnGameNetConnected);

        QKCommand.RegListener(SDKCommand.SDKUserBindFinish.Name, OnUserBindFinish);
        QKCommand.RegListener(SDKCommand.RequestLogin.Name, OnRequestLogin);
    }

	
    static GameQKSDKListener mSingle = null;

    /// <summary>
    /// These are read from QKSDKUserMgr on every access, so they always reflect the current server
    /// selection.
    /// </summary>
    string mGameEntryUrl { get { return QKSDKUserMgr.Single.EntryUrl; } }
    string mServerId     { get { return QKSDKUserMgr.Single.CurSvrID; } }
    string PointID       { get { return QKSDKUserMgr.Single.PointID; } }

    public QKEvent OnLoginSuccess { get { return mEventLoginSuccess; } }
    public QKEvent OnServerFull   { get { return mEventServerFull; } }


    // qk 账户登录成功回调
    public void OnSDKLoginSuccess(QKSDKUtils.QKSDKUser sdkUser)
    {
        // The user is stored before the null check, so a null user also clears the one from any
        // earlier login.
        mSDKUser = sdkUser;
        if( mSDKUser == null){
            SDKCommand.ShowLoginUI.AddParam("Type", 1).Send();
            return;
        }
        CLog.Log("mSDKUser.LastLoginZone" + mSDKUser.LastLoginZone);
        // A non-empty zone is used as a point id and mapped to its server id, which becomes both
        // the current and the last server. Otherwise the remembered last server is cleared.
        if( mSDKUser.LastLoginZone != string.Empty ){
            ServerItem item = ServerList.Single.GetItmeFromPointId(mSDKUser.LastLoginZone);
            QKSDKUserMgr.Single.CurSvrID = item.ServerId;
            QKSDKUserMgr.Single.LastSvrID = item.ServerId;
        } else {
            QKSDKUserMgr.Single.LastPointID = string.Empty;
            QKSDKUserMgr.Single.LastSvrID = string.Empty;
        }


        if (QKSDKUserMgr.OnQKSDKUserUpdateFinish != null && mSDKUser != null)
            QKSDKUserMgr.OnQKSDKUserUpdateFinish.Call(null);

		// 保存账户名密码信息到本地。
		if (!string.IsNullOrEmpty(CPlayerPrefs.Single.nowUserN) && !string.IsNullOrEmpty(CPlayerPrefs.Single.nowPassW))
		{
			// The name and password are the ones OnRequestLogin captured, and they are saved only
			// when both are present.
			CPlayerPrefs.Single.SetUserLoginList();
		}
    }

    // 旧的选服成功跳转回使用

    public void OnSDKSelSVRSuccess()
    {
        // Needs a prior successful SDK login; without one the login UI is shown again with Type 1.
        if (mSDKUser == null){
            SDKCommand.ShowLoginUI.AddParam("Type", 1).Send();
            return;
        }
        CLog.Log("OnSDKSelSVRSuccess mGameEntryUrl " + mGameEntryUrl);
        LoginGame(mGameEntryUrl, mSDKUser);
    }

	// qk 账户登录失败回调
    public void OnSDKLoginFailed(int errorCode, string msg)
    {
        mSDKUser = null;
        // Only error code 1 sends the player back to the login screen; every other code is just
        // logged.
        if(errorCode == 1 ){
			// qk 返回此Code强制用户重新登录
			CLog.Log("账号登录失败:OnSDKLoginFailed  errorCode == 1 重新登录");
			GamePlatformLogic.ShowLogin();
        }
		CLog.Log("账号登录失败:" + msg);
    }

     static public GameQKSDKListener Single {
        get {
            if (mSingle == null )
                mSingle = MemoryManage.Create(new GameQKSDKListener());
                return mSingle;
        }
    }

    void LoginGame(string entryurl, QKSDKUtils.QKSDKUser user) {

        // The lock screen stays up until onLoginFinished runs.
        NetLockScreen.Show(true);

        QK_JsonValue_Map jsonMap = MemoryManage.Create(new QK_JsonValue_Map());
        // ServerId carries the PointID, not CurSvrID. The payload is encrypted with the
        // SceneEnter*_S key pair, and the reply is decrypted in onLoginFinished with the *_X pair.
        jsonMap.addStrValue("ServerId", PointID);
        jsonMap.addStrValue("User", user.ToQKJsonString());

        byte[] keys = ClassCfg.SceneEnterID_S.ToArray();
        char[] keysInText = ClassCfg.SceneEnterName_S.ToArray();
        byte[] bytes = CConvert.ToBytes(CSafe.Encrypt(jsonMap.ToString(), keys, keysInText));
        HttpService.Send(entryurl,bytes, onLoginFinished);
    }
    void onLoginFinished(HttpRequest request){

        // Unlocked first so every path below, including the early returns, leaves the screen
        // usable.
        NetLockScreen.Show(false);

        if (!string.IsNullOrEmpty(request.Error)){
            CLog.Log(string.Format("登录游戏服务器失败:{0}", request.Error));
            wnd_MsgBox.Single.SetTitle(MonoEX.Singleton<SData_Id2String>.Single.Get(2914));
            // On a transport error a message box is shown, and its button result goes to
            // GotoConnect, which can retry the request.
            wnd_MsgBox.Single.ShowMsgBox(MonoEX.Singleton<SData_Id2String>.Single.Get(2913),MonoEX.Singleton<SData_Id2String>.Single.Get(2), MonoEX.Singleton<SData_Id2String>.Single.Get(36), GotoConnect);
            return;
        }



        int err = -1;
        string msg = string.Empty;
        string text = string.Empty;
        byte[] keys = ClassCfg.SceneEnterID_X.ToArray();
        char[] keysInText = ClassCfg.SceneEnterName_X.ToArray();
        string decryptText = CSafe.Decrypt(request.Text,keys,keysInText);
        QKSDKReturn r = new QKSDKReturn();
        r = r.Parse(decryptText);
        err = r.ErrorCode;
        msg = r.ErrorMsg;
        text = r.Content;

        // 解析网关返回信息
        if (r.ErrorCode != 0)
        {
            // Codes 1 to 4 each show their own red tip. Code 5 raises OnServerFull instead, and
            // any other non-zero code shows a generic tip.
            if (err == 1)
            {
                CLog.Log(string.Format("登录游戏服务器失败:用户登录过期请重新登录{0}", msg));
                wnd_poptip.Single.PopMsg(MonoEX.Singleton<SData_Id2String>.Single.Get(2916), Color.red);
            }
            else if (err == 2)
            {
                CLog.Log(string.Format("登录游戏服务器失败:用户登录信息更新失败{0}", msg));
                wnd_poptip.Single.PopMsg(MonoEX.Singleton<SData_Id2String>.Single.Get(2917), Color.red);
            }
            else if (err == 3)
            {
                CLog.Log(string.Format("登录游戏服务器失败:区服不存在{0}", msg));
                wnd_poptip.Single.PopMsg(MonoEX.Singleton<SData_Id2String>.Single.Get(2918), Color.red);
            }
            else if (err == 4)
            {
                CLog.Log(string.Format("登录游戏服务器失败:区服维护中{0}", msg));
                wnd_poptip.Single.PopMsg(MonoEX.Singleton<SData_Id2String>.Single.Get(2919), Color.red);
            }
            else if (err == 5)
            {
                if (OnServerFull != null)
                    OnServerFull.Call(string.Empty);

                return;
            }
            else
            {
                CLog.Log(string.Format("登录游戏服务器失败:{0}", msg));
                wnd_poptip.Single.PopMsg(MonoEX.Singleton<SData_Id2String>.Single.Get(2911), Color.red);
            }
            return;
        }



        // 连接游戏网关
        QK_JsonValue_Map retJson = new QK_JsonValue_Map();
        // Content is a JSON map holding IP and Port. Any existing connection is closed first, and
        // the finished link arrives later as ServerLinkReady, handled by OnGameNetConnected.
        if (retJson.Parse(text))
        {
            string ip = retJson.StrValue("IP");
            int port = int.Parse(retJson.StrValue("Port"));

            GameNetService.Close();
            GameNetService.Connect(ip, port, false);
        }
        else
        {
            Debug.LogError("无法解析:" + text);
        }
    }

	private void GotoConnect(int result)
	{
		// Result 1 only closes the box. Any other result closes it and resends the entry request
		// using the stored user and entry URL.
		if (result == 1)
		{
			wnd_MsgBox.Hide();
		}
		else 
		{
			wnd_MsgBox.Hide();
            GameQKSDKListener.Single.OnSDKSelSVRSuccess();
		}
	}

    void OnGameNetConnected(QKCommand cmd)
    {
        QK_JsonValue_Map arg = MemoryManage.Create(new QK_JsonValue_Map());
        arg.addStrValue("n", "UserLogin");
        // Dereferences mSDKUser, so the SDK login must have succeeded before the game link is
        // made.
        arg.addStrValue("User", mSDKUser.ToJsonMap().ToString());
        arg.addStrValue("Terminal", QKSDK.SDKInstance.Terminal.ToJsonMap().ToString());
        arg.addStrValue("Ad", QKSDK.SDKInstance.CurrentAdInfo.ToJsonMap().ToString());

		// On a relink, request 99 is sent without a callback. Because of that, OnLoginSuccess does
		// not fire again and TokenStr keeps its earlier value.
		if( cmd.GetParamAsBool("ReLink") ){
			GameNetService.SendRequest(99, arg);
		}else{
			GameNetService.SendRequest(99, arg, OnLoginGameServerFinished);
		}
    }


    void OnLoginGameServerFinished(QK_JsonValue_Map cmd)
    {
        // "0" means success. Any other value is appended to text 26 in the tip; for example, "3"
        // shows that text followed by 3.
        string result = cmd.StrValue("r");
        switch (result)
        {
            case "0":
                if(OnLoginSuccess != null)
                    OnLoginSuccess.Call();
		
		        // The token is stored after OnLoginSuccess has fired, so handlers of that event
		        // still see the previous TokenStr.
		        TokenStr = cmd.StrValue("Token");
                break;

            default:
                wnd_poptip.Single.PopMsg(WordConfig.GetText(26) + result, Color.red);
                break;
        }
    }
    

    void OnRequestLogin(QKCommand cmd)
    {
        string username = cmd.GetParamAsString("Account");
        string password = cmd.GetParamAsString("Password");

	    // Credentials are kept only when both are non-empty; OnSDKLoginSuccess saves them to the
	    // local login list.
	    if (!string.IsNullOrEmpty (username) && !string.IsNullOrEmpty (password)) {
			CPlayerPrefs.Single.nowUserN = username;
			CPlayerPrefs.Single.nowPassW = password;
		} 
    }

    void OnUserBindFinish(QKCommand cmd)
    {
    }
    #region 游戏数据同步处理
     /// <summary>
     /// The three push handlers below are bound in the constructor by message name: "_Sync",
     /// "CSync" and "FSync".
     /// </summary>
     void OnNotifySync(QK_JsonValue_Map jsonMap)
     {
         MonoEX.Singleton<OOSyncClient>.Single.DoDispatcher(jsonMap);
     }
     void OnNotifyCustomSync(QK_JsonValue_Map jsonMap)
     {
         MonoEX.Singleton<ActivePushSync>.Single.Dispatcher(jsonMap);
     }

     void OnNotifyFightSync(QK_JsonValue_Map jsonMap)
     {
         MonoEX.Singleton<FightPushSync>.Single.Dispatcher(jsonMap);
     }
    #endregion

	#region IGameChannel members

	public QKSDKUtils.QKSDKUser QKSDKUser {
		get{ return mSDKUser;}
	}
	

	// QK Game ID: the SDK plug-in's parameter AppKey
	public string AppKey
	{
		get { return QKSDK.SDKInstance.Adapter.GetPluginParam("AppKey");}
	}
	
	// The SDK server's secret (its AES key): the SDK plug-in's parameter AppSecret
	public string AppSecret
	{
		get { return QKSDK.SDKInstance.Adapter.GetPluginParam("AppSecret");}
	}

	public void FillGameData(QKSDKGameData gameData){
		
		gameData.ServerId = PointID;
		// Fills the role fields with defaults first, then overwrites each one from the "ply" sync
		// object when that object exists and the field is non-empty. For example, a "Level" of
		// "12" sets Level to 12; otherwise it stays 1. RoleId starts as the SDK user id and is
		// replaced by "uid" when present. RoleCreateTime is set only when "CreateT" is present.
		gameData.ServerName = ServerList.Single.GetItmeFromPointId(PointID).ServerName;
        
		gameData.RoleName = "??";
		gameData.Level = 1;
		gameData.VipLevel = 0;
		gameData.RoleId = (QKSDKUser == null) ? "??" : QKSDKUser.UserId;
		gameData.RoleHead = "1";

        SyncObj obj = MonoEX.Singleton<OOSyncClient>.Single.GetObject(0, "ply", false);
        if(obj != null){

            string name = obj.GetValue("Name");
            if(!string.IsNullOrEmpty(name))
                gameData.RoleName = name;
            string rid = obj.GetValue("uid");
            if(!string.IsNullOrEmpty(rid))
                gameData.RoleId = rid;
            string level = obj.GetValue("Level");
            if(!string.IsNullOrEmpty(level))
                gameData.Level = int.Parse(level);
            string head = obj.GetValue("FaceIndex");
            if(!string.IsNullOrEmpty(head))
                gameData.RoleHead = head;
            // VipLevel is taken from the CZLJCS value.
            string vip = obj.GetValue("CZLJCS");
            if(!string.IsNullOrEmpty(vip))
                gameData.VipLevel = int.Parse(vip);
            string createTime = obj.GetValue ("CreateT");
            if (!string.IsNullOrEmpty (createTime)) {
                gameData.RoleCreateTime = long.Parse (createTime); 
            }
        }

	}
	
	
	public void OnSDKInitFinished() {
	}


	#endregion

}
