/*
 * Keeps one static socket client to the game server and routes JSON messages both ways. Connect
 * opens the link, and Update, run each frame by this component, moves the link from Linking to
 * Checking once the socket is valid, then to Working once the "ReUserLogin" reply reports success;
 * it also times out stalled links and requests. Outgoing requests are sent with a router byte and,
 * when a callback is given, registered under "Re" plus their name so the reply can be paired.
 * Incoming gzip-compressed JSON arrays are split by key and passed to NotifyResponse. A
 * client/server clock offset is also kept for timestamps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MonoEX;
using QKSDKUtils;
using UnityEngine;

public class GameNetService : MonoBehaviour
{
    private static QKNodeClient.CB_RecvBin cbp;

    /// <summary>
    /// Port and IP of the last Connect call, kept so ReConnect can dial the same server again.
    /// </summary>
    private static int mLinkPort = 0;
    /// <summary>
    /// Sent to the server as the "ReLink" parameter, and decides whether a failed login reply
    /// raises a link error.
    /// </summary>
    private static bool mReLinkState = false;
    private static string mLinkIP = string.Empty;
    private static QKNodeClient mClient = null;
    /// <summary>
    /// Holds the link state plus the moment it last changed, which drives the 15 second connect
    /// timeout in Update.
    /// </summary>
    private static LinkStep mCurrStep = new LinkStep();
    /// <summary>
    /// Cleared on every Connect and set only by OnUserLoginFinish; Update stays in Checking until
    /// it is true.
    /// </summary>
    private static bool mServerUserLoginSuccess = false;

    /// <summary>
    /// At most one pending request per reply name; a second request with the same name is refused
    /// while the first is pending.
    /// </summary>
    private static readonly Dictionary<string, DynRequest> mDynamicResponse = new Dictionary<string, DynRequest>();
    /// <summary>
    /// Persistent listeners keyed by message name; nothing in this class removes them, and Close
    /// leaves them in place.
    /// </summary>
    private static readonly Dictionary<string, List<OnResponse>> mNormalResponse = new Dictionary<string, List<OnResponse>>();
    //--------------------------------------------------------------------------
    //Cross the day to obtain the time of sync server
    public static bool isneedSyncTime = false;
    /// <summary>
    /// Seconds the local clock is ahead of the server, taken from the "tm" field of a "_Sync"
    /// message.
    /// </summary>
    public static double SCTimeSpans = 0;
    /// <summary>
    /// Game time in seconds accumulated by Update since the last nowTime call, which resets it to
    /// zero.
    /// </summary>
    private static double ChangeTimes = 0;
    /// <summary>
    /// Local time at the previous nowTime call; _DefDT means nowTime has not run yet.
    /// </summary>
    private static DateTime LastGetTimeVal = _DefDT;

    //--------------------------------------------------------------------------
    public static GameNetState NetState { get { return mCurrStep.State; } }

    public static void Close()
    {
        // Idleing makes Update stop polling the client, so no receive callbacks arrive after
        // closing.
        mCurrStep.State = GameNetState.Idleing;
        if (mClient != null) mClient.Close();
        //--------------------------------------------------------------
        NetLockScreen.Reset();
        // Pending requests are dropped from both the request list and the reply map, so no stale
        // callback fires after a later reconnect.
        DynRequest.GiveUpRequests();
        mDynamicResponse.Clear();
    }

    /// <summary>
    /// Reuses the last IP and port; asReConn true makes the server see ReLink=true and makes a
    /// failed login report error code 3.
    /// </summary>
    public static void ReConnect() { Connect(mLinkIP, mLinkPort, true); }

    public static void Connect(string ip, int port, bool asReConn = false)
    {
        mReLinkState = asReConn;
        // The client is created once and reused, so OnRecvBin is subscribed only one time however
        // often Connect runs.
        if (mClient == null)
        {
            mClient = new QKNodeClient();
            mClient.AddEvent_RecvBin(OnRecvBin);//增加事件通知
        }

        //-------连接服务器-------S
        mLinkIP = ip;
        mLinkPort = port;
        mClient.Close();//关闭之前的连接

        // Reset before dialing, so Checking waits for a fresh login reply rather than an old one.
        mServerUserLoginSuccess = false;
        mClient.Conn(mLinkIP, mLinkPort, true);
        // Assigning the state stamps ChangeTime, which starts the 15 second connect timeout.
        mCurrStep.State = GameNetState.Linking;
        NetLockScreen.Show(true);
    }

    /// <summary>
    /// 在lua中创建Request请求加载器
    /// </summary>
    public static RequestLoader CreateLoader(QK_JsonValue_Map nm, int router)
    {
        // The loader's OnRequestFinished becomes the reply callback, so the loader is completed by
        // the paired "Re" message.
        RequestLoader loader = new RequestLoader();
        SendRequest(router, nm, loader.OnRequestFinished);
        return loader;
    }
    public static bool SendRequest(int router, QK_JsonValue_Map cmd, OnResponse response = null) { return SendRequest(router, cmd, response, false); }
    public static bool SendRequest(int router, QK_JsonValue_Map cmd, OnResponse response, bool canRetrieve)
    {
        // The "n" field names the request; the reply is expected under "Re" plus that name.
        string name = cmd.StrValue("n");//获取当前请求的名字,才好跟服务器响应名字配对
        string tempStr = cmd.ToString();
        try
        {
            if (!mClient.IsConnValid)//如果网络连接没有连好
            {
                CLog.LogError("当前的网络连接处于断开状态");
            }
            byte[] passWord = ClassCfg.SceneGameID_S.ToArray();
            char[] passWord_2 = ClassCfg.SceneGameName_S.ToArray();

            // The whole JSON text is encrypted with the two ClassCfg "_S" keys; replies are
            // decrypted in OnRecvBin with the "_X" keys.
            tempStr = CSafe.Encrypt(tempStr, passWord, passWord_2);
            // For these five request names the "_NoEn" marker is prefixed to the encrypted text
            // before sending.
            if (name == "UserLogin" || name == "Gguide" || name == "Sguide" || name == "LoadSync" || name == "LoadPlayerArchive")
                tempStr = "_NoEn" + tempStr;

            byte[] upBuff = Encoding.UTF8.GetBytes(tempStr);//转化成ByteBuf,以便进行网络传输

            if (response != null)//需要响应,需要进行配对
            {
                // For example the name "UserLogin" gives "ReUserLogin", the key OnRecvBin will
                // pass to NotifyResponse.
                string responseName = string.Format("Re{0}", name);
                if (!mDynamicResponse.ContainsKey(responseName))
                    mDynamicResponse[responseName] = new DynRequest(responseName, upBuff, router, response, canRetrieve);
                else
                {
                    CLog.LogErrorFormat("多次进行n:{0}请求,进行舍弃处理", name);
                    return false;
                }
            }
            // Sent whether or not a callback was registered; with a null response the request is
            // fire-and-forget.
            Send(upBuff, router);
            return true;
        }
        catch (Exception ex)
        {
            // Any exception in preparing or sending is logged and reported to the caller as false.
            CLog.LogError(ex.Message);
            return false;
        }
    }
    /// <summary>
    /// Lua path: cmd carries the request "name" and an already prepared "safestr", which is turned
    /// into bytes with no encryption here; the swapped parameter order keeps this overload
    /// distinct.
    /// </summary>
    public static bool SendRequest(int router, bool canRetrieve, /*只能成功镜像lua SendRequest为逆转后参数位置*/QK_JsonValue_Map cmd, OnResponse response)
    {
        string name = cmd.StrValue("name");//获取当前请求的名字,才好跟服务器响应名字配对
        string safestr = cmd.StrValue("safestr");
        try
        {
            if (!mClient.IsConnValid)//如果网络连接没有连好
            {
                CLog.LogError("当前的网络连接处于断开状态");
            }
            byte[] upBuff = QKSDKUtils.CConvert.ToBytes(safestr);//转化成ByteBuf,以便进行网络传输
            if (response != null)//需要响应,需要进行配对
            {
                string responseName = string.Format("Re{0}", name);
                if (!mDynamicResponse.ContainsKey(responseName))
                    mDynamicResponse[responseName] = new DynRequest(responseName, upBuff, router, response, canRetrieve);
                else
                {
                    CLog.LogErrorFormat("多次进行n:{0}请求,进行舍弃处理", name);
                    return false;
                }
            }
            Send(upBuff, router);
            return true;
        }
        catch (Exception ex)
        {
            CLog.LogError(ex.Message);
            return false;
        }
    }
    /// <summary>
    /// isFromLua true表示fromlua
    /// </summary>
    public static bool SendRequest(int router,
        QK_JsonValue_Map cmd,
        OnResponse response,
        bool canRetrieve, bool isFromLua)
    {
        // isFromLua only selects which overload builds the bytes; pairing and sending are the same
        // in both.
        if (isFromLua)
            return SendRequest(router, canRetrieve, cmd, response);
        else
            return SendRequest(router, cmd, response, canRetrieve);
    }

    /// <summary>
    /// The same delegate is added at most once per name; different delegates for one name are all
    /// called in order of adding.
    /// </summary>
    public static void AddListener(string name, OnResponse response)
    {
        if (!mNormalResponse.ContainsKey(name))
            mNormalResponse[name] = new List<OnResponse>();

        if (!mNormalResponse[name].Contains(response))
            mNormalResponse[name].Add(response);
    }
    /// <summary>
    /// Parses content and hands the map to FightPushSync; a failed parse or any exception is
    /// silently ignored.
    /// </summary>
    public static void QuickResponse(string content)
    {
        try
        {
            QK_JsonValue_Map tempMap = new QK_JsonValue_Map();
            bool b = tempMap.Parse(content);
            if (b == true)
            {
                OOSync.FightPushSync.Single.Dispatcher(tempMap);
            }
        }
        catch
        {
        }
    }
    /// <summary>
    /// Convert.ToByte throws OverflowException for a router outside 0 to 255.
    /// </summary>
    protected static void Send(byte[] upBuff, int router) { mClient.Send(upBuff, Convert.ToByte(router), uint.MaxValue); }

    protected static void OnRecvBin(byte[] nm, uint lid)//接收到b的回调事件
    {
        // The payload is gunzipped and decoded to text before the try block, so failures at this
        // step are not caught here.
        string jsonArrayStr = CConvert.ToString(CGZipUtil.Decompress(nm));
        byte[] passWord = ClassCfg.SceneGameID_X.ToArray();
        char[] passWord_2 = ClassCfg.SceneGameName_X.ToArray();

        try
        {
            QK_JsonValue_Array respArray = new QK_JsonValue_Array();
            if (respArray.Parse(jsonArrayStr))
            {
                foreach (var nm2 in respArray)
                {
                    try
                    {
                        QK_JsonValue_Str jstr = nm2.Value as QK_JsonValue_Str;
                        // These six keys carry encrypted strings that are decrypted with the "_X"
                        // keys and parsed; any other key is wrapped as name plus raw "safestr",
                        // the shape that ParseNewMap builds and the Lua SendRequest overload
                        // reads.
                        if (nm2.Key == "ReUserLogin" || nm2.Key == "ReGguide" || nm2.Key == "ReSguide" || nm2.Key == "_Sync" || nm2.Key == "CSync" || nm2.Key == "ReLoadPlayerArchive")
                        {
                            string safeStr = (String)jstr;
                            safeStr = CSafe.Decrypt(safeStr, passWord, passWord_2);
                            QK_JsonValue_Map tempMap = new QK_JsonValue_Map();
                            tempMap.Parse(safeStr);
                            NotifyResponse(nm2.Key, tempMap);
                        }
                        else
                        {
                            QK_JsonValue_Map tempMap = new QK_JsonValue_Map();
                            tempMap.addStrValue("name", nm2.Key);
                            tempMap.addStrValue("safestr", (String)jstr);
                            NotifyResponse(nm2.Key, tempMap);//统一调用方法
                        }
                    }
                    catch (Exception ex_Parse)
                    {
                        //还有些TestJson会不进入解析阶段
                        CLog.LogErrorFormat("解析服务器消息{0}出错:{1}", nm2.Value.ToString(), ex_Parse.Message);
                    }
                }
            }
        }
        catch (Exception ex_Array)
        {
            // An unparseable array is logged in full together with the exception.
            CLog.LogErrorFormat("无法解析的JsonArray字符:{0},{1}", jsonArrayStr, ex_Array);
        }
    }

    /// <summary>
    /// True only when the name has listeners and that exact delegate is among them.
    /// </summary>
    protected static bool IsExistNormalListener(string name, OnResponse response)
    {
        //是否已经存在这个nm,并且存在此回掉response
        if (mNormalResponse.ContainsKey(name))
            return mNormalResponse[name].Contains(response);

        return false;
    }

    /// <summary>
    /// The one-shot pending callback runs first, then every persistent listener for the same name;
    /// both may fire for one message.
    /// </summary>
    protected static void NotifyResponse(string name, QK_JsonValue_Map tempMap)
    {
        bool bNotify = false;

        if (mDynamicResponse.ContainsKey(name))
        {
            try
            {
                // Set before the call, so a handler that throws still counts as having received
                // the message.
                bNotify = true;
                DynRequest dynRequest = mDynamicResponse[name];
                // Removed before the callback runs, so the callback can send the same request
                // again without it being refused as a duplicate.
                mDynamicResponse.Remove(name);
                dynRequest.NotifyResponse(tempMap);
            }
            catch (Exception ex)
            {
                CLog.LogError(ex.Message);
            }
        }

        if (mNormalResponse.ContainsKey(name))
        {
            foreach (OnResponse response in mNormalResponse[name])
            {
                try
                {
                    bNotify = true;
                    response(tempMap);
                }
                catch (Exception ex)
                {
                    CLog.LogError(ex.Message);
                }
            }
            // The clock offset is updated only when at least one listener is registered for
            // "_Sync". "tm" is read as Windows file time; for example local 12:00:05 against
            // server 12:00:00 gives SCTimeSpans = 5.
            if (name == "_Sync")
            {
                string _snc = tempMap.StrValue("tm");
                if (_snc == null) return;
                DateTime tempDate = DateTime.FromFileTime(System.Int64.Parse(_snc));
                SCTimeSpans = (DateTime.Now - tempDate).TotalSeconds;
            }
        }

        // Logged only when neither a pending request nor a listener matched the name.
        if (!bNotify) CLog.LogErrorFormat("没有找到消息n:{0}的响应对象", name);
    }

    /// <summary>
    /// A pending request that awaits its reply; the static list drives the lock screen, the frame
    /// timeout and resending after a reconnect.
    /// </summary>
    private class DynRequest
    {
        /// <summary>
        /// Ensures the timeout error is raised once until AutoRetrieveRequest re-arms it after a
        /// successful login.
        /// </summary>
        private static bool mNeedNotifyTimeout = true;
        private static readonly List<DynRequest> mAllRequests = new List<DynRequest>();
        //--------------------------------------------------
        private int mWaitingFrames = 0;
        private readonly int mRouter;
        private readonly byte[] mUpBuff;
        private readonly bool mCanRetrieve;
        private readonly string mName = string.Empty;
        private readonly OnResponse mResponse;

        public DynRequest(string name, byte[] upBuff, int router, OnResponse response, bool canRetrieve)
        {
            mName = name;
            mRouter = router;
            mUpBuff = upBuff;
            mResponse = response;
            mCanRetrieve = canRetrieve;

            mAllRequests.Add(this);
            // The lock screen is shown when the list goes from empty to one request.
            if (mAllRequests.Count == 1) NetLockScreen.Show(true);//有任何一个请求,进行锁屏
        }
        public bool TimeOut { get { return mWaitingFrames > 500; } }

        /// <summary>
        /// Advances every pending request by one frame; if any is past its limit, each timed-out
        /// one is logged and NotifyLinkError(3) is raised once.
        /// </summary>
        public static void UpdateByFrame()
        {
            bool bNeedNotify = false;
            for (int i = 0; i < mAllRequests.Count; i++)
            {
                mAllRequests[i].OnOnceFrame();
                if (mAllRequests[i].TimeOut)
                {
                    bNeedNotify = true;
                    if (mNeedNotifyTimeout)
                        CLog.LogWarningFormat("通讯消息等待超时,Name:{0}", mAllRequests[i].mName);
                }
            }

            if (mNeedNotifyTimeout && bNeedNotify)
            {
                GameNetService.NotifyLinkError(3);
                mNeedNotifyTimeout = false;
            }
        }
        /// <summary>
        /// Runs after a successful login: requests without canRetrieve are dropped from the list
        /// and the reply map, the others are resent with their counters reset. The index only
        /// advances when a request is kept, because RemoveAt shifts the next one into slot i.
        /// </summary>
        public static void AutoRetrieveRequest()
        {
            mNeedNotifyTimeout = true;
            for (int i = 0; i < mAllRequests.Count;)
            {
                if (!mAllRequests[i].mCanRetrieve)//不需要重连重发的请求
                {
                    GameNetService.mDynamicResponse.Remove(mAllRequests[i].mName);
                    mAllRequests.RemoveAt(i);
                }
                else//需要重连重发的请求
                {
                    mAllRequests[i].mWaitingFrames = 0;
                    Send(mAllRequests[i].mUpBuff, mAllRequests[i].mRouter);
                    ++i;
                }
            }
        }
        /// <summary>
        /// Clears only the list; Close clears the reply map separately.
        /// </summary>
        public static void GiveUpRequests() { mAllRequests.Clear(); }
        public void NotifyResponse(QK_JsonValue_Map tempMap)
        {
            mAllRequests.Remove(this);
            // The lock screen is hidden when the last pending request has been answered.
            if (mAllRequests.Count == 0) NetLockScreen.Show(false);//关闭屏幕锁

            try
            {
                // Callback exceptions are logged with the request name and do not reach OnRecvBin.
                mResponse(tempMap);
            }
            catch (Exception ex)
            {
                CLog.LogErrorFormat("消息n:{0}的响应过程中发生错误", mName);
                CLog.LogException(ex);
            }
        }
        protected void OnOnceFrame() { mWaitingFrames++; }
    }
    private class LinkStep
    {
        private GameNetState mState = GameNetState.Idleing;
        private DateTime mTime = System.DateTime.Now;

        /// <summary>
        /// Every assignment, even of the same state, refreshes ChangeTime.
        /// </summary>
        public GameNetState State { get { return mState; } set { mState = value; mTime = System.DateTime.Now; } }
        public DateTime ChangeTime { get { return mTime; } }
    }
    protected void Update()
    {
        // Feeds nowTime's clock-change check with game time that cannot be moved by changing the
        // system clock.
        ChangeTimes += Time.deltaTime;
        //----------------------------------------------------
        DynRequest.UpdateByFrame();
        // In Idleing nothing polls the client, so no messages are received.
        switch (mCurrStep.State)
        {
            case GameNetState.Linking:
                mClient.Update();
                if (mClient.IsConnValid)
                {
                    // Moving to Checking before sending ServerLinkReady ensures the message is
                    // sent only once per connection.
                    mCurrStep.State = GameNetState.Checking;

                    #region 连接成功后发送验证服务器请求消息
                    NetCommand.ServerLinkReady
                        .AddParam("ReLink", mReLinkState)
                        .Send();
                    #endregion
                }
                else if ((System.DateTime.Now - mCurrStep.ChangeTime).TotalSeconds > 15)
                {
                    // After more than 15 seconds in Linking the attempt is abandoned and error
                    // code 3 is raised.
                    CLog.LogWarningFormat("与服务器连接超时,IP:{0} Port:{1}", mLinkIP, mLinkPort);
                    mCurrStep.State = GameNetState.Idleing;
                    NotifyLinkError(3);
                }
                break;
            case GameNetState.Checking:
                mClient.Update();
                if (mServerUserLoginSuccess)
                {
                    // On login success the lock screen is cleared, retrievable requests are resent
                    // and the link becomes Working.
                    NetLockScreen.Reset();
                    DynRequest.AutoRetrieveRequest();
                    mCurrStep.State = GameNetState.Working;
                }
                break;
            case GameNetState.Working:
                mClient.Update();
                break;
        }
    }

    /// <summary>
    /// Registers the persistent login listener that lets Update leave Checking.
    /// </summary>
    protected void Start() { AddListener("ReUserLogin", OnUserLoginFinish); }

    private void OnUserLoginFinish(QK_JsonValue_Map cmd)
    {
        // Success only when "r" is exactly "0"; any other value, or a missing field, counts as
        // failure.
        mServerUserLoginSuccess = "0" == cmd.StrValue("r");

        NetLockScreen.Show(false);
        // A failed first login only hides the lock screen and stays in Checking; a failed
        // reconnect login goes Idleing and raises error code 3.
        if (!mServerUserLoginSuccess && mReLinkState)
        {
            CLog.LogWarningFormat("服务器用户登录失败");
            mCurrStep.State = GameNetState.Idleing;
            NotifyLinkError(3);
        }
    }

    protected static void NotifyLinkError(int code)
    {
        // Clears the lock screen and broadcasts ServerLinkError with the code; every caller here
        // passes 3.
        NetLockScreen.Reset();
        NetCommand.ServerLinkError
           .AddParam("Code", code)
           .Send();
    }

    //-----------------------

    public static string GetTimeNowUtc(DateTime time)
    {
        // Seconds since 1970-01-01 UTC, rounded to a whole number; for example 1970-01-01 00:01:30
        // UTC gives "90".
        return Convert.ToInt64((time.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0,
            0, 0)).TotalSeconds).ToString();
    }

    //--固定值，别瞎改了
    public static DateTime _DefDT { get { return new System.DateTime(2000, 1, 1, 0, 0, 0); } }

    //--取值顺序是取LastGetTimeVal值和当前获取时间值，判断加避免改时间造成的影响
    public static string nowTime()
    {
        //取过NowServerTime，检查一次，是否修改最近一次调用这个接口的取值时间
        bool bChange = false;
        // The first call only records the time; later calls compare the wall clock against the
        // previous call plus the game time accumulated in between.
        System.DateTime nowGetTime = DateTime.Now;
        if (LastGetTimeVal != _DefDT)
        {
            // For example, with the last call at 10:00:00, 30 s of frames and a clock now reading
            // 10:05:00, the gap is 270 s, above 60, so the time is treated as changed.
            if ((nowGetTime - LastGetTimeVal.AddSeconds(ChangeTimes)).TotalSeconds > 60)
            {
                bChange = true;
            }
        }
        else
        {
            LastGetTimeVal = nowGetTime;
        }
        string ret = "0";
        if (!bChange)
        {
            // Normal case: local time shifted back by the server offset.
            ret = GetTimeNowUtc(nowGetTime.AddSeconds(-SCTimeSpans));
        }
        else
        {
            //发生过修改时间的操作
            ret = GetTimeNowUtc(LastGetTimeVal.AddSeconds((ChangeTimes) - SCTimeSpans));
        }
        LastGetTimeVal = nowGetTime;
        // Each call starts a new interval, so the next check measures only the game time since
        // now.
        ChangeTimes = 0;
        return ret;
    }

    //
    /// mapName 元素A
    /// oldMap 以mapName为key值
    public static QK_JsonValue_Map ParseNewMap(string mapName, QK_JsonValue_Map oldMap)
    {
        // Wraps the map's JSON text as "safestr" beside "name", the same shape OnRecvBin gives
        // unencrypted messages and the Lua SendRequest overload reads.
        QK_JsonValue_Map newMap = new QK_JsonValue_Map();
        newMap.addStrValue("name", mapName);
        newMap.addStrValue("safestr", oldMap.ToString());
        return newMap;
    }
}
