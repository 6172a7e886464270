/*
 * Runs a guild-war UDP link and turns incoming packets into game events, player moves, quick
 * responses and listener calls. A join event stores the host, port, room, unit index and link
 * code, then AutoConnect opens a TUdpHandle. Its callbacks move mState and push received batches
 * onto the locked mUdpMessages queue. Update starts a handshake coroutine once the link succeeds,
 * then drains the queue on the main loop through NotifyContent. The handshake repeats until a
 * JoinOpt reply sets the state to Working. Close or an exit event releases the handle and sets
 * mBlocking, which stops further data and events until the next AutoConnect.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using SynNet;

public class FightUdpNet : MonoBehaviour
{
    /// <summary>
    /// The cap counts queued batches, not packets: with 100, at most 100 lists are drained per
    /// frame, however many packets each holds; 0 drains nothing.
    /// </summary>
    public static uint MaxMessageCount = 100; //单次Update最大的消息处理数量

    /// <summary>
    /// True from Close until AutoConnect: received batches are dropped, and failure and broken
    /// events are not raised.
    /// </summary>
    private static bool mBlocking = false; 
    private static uint mLinkCode = 0; // 连接码
    private static TUdpHandle mTUdpHandle = null;
    private static ushort mUnitIndex = 0; // 战场索引
    private static ushort mRoomId = 0;
    private static int mPort = 0;
    private static string mToHost = String.Empty; 
    /// <summary>
    /// Moves None → Linking (AutoConnect) → LinkSuccess (connect callback) → ReadyToWork (Update) →
    /// Working (JoinOpt reply). Close returns it to None.
    /// </summary>
    private static TUdpState mState = TUdpState.None;
    private static List<OnUdpMessage> mListeners = new List<OnUdpMessage>();
    /// <summary>
    /// Filled by OnReceived and drained only by Update; each item is one received batch of raw
    /// packets.
    /// </summary>
    private static SafeQueue<List<byte[]>> mUdpMessages = new SafeQueue<List<byte[]>>();

    /// <summary>
    /// Handlers are static, so they act on the shared static state no matter which instance
    /// registered them.
    /// </summary>
    void Awake()
    {
        GameEvent.RegGameEvent(GameEventType.GET_JoinGuildWar, new SharpEventMutiCallback(OnJoinGuildWar));
        GameEvent.RegGameEvent(GameEventType.GET_ExitGuildWar, new SharpEventMutiCallback(OnExitGuildWar));
        GameEvent.RegGameEvent(GameEventType.GET_ReBuildUdpLink, new SharpEventMutiCallback(OnReBuildUdpLink));
    }

    void Update()
    {
        // 开始读写
        if (mTUdpHandle != null && mState == TUdpState.LinkSuccess)
        {
            // The state changes before the coroutine starts, so the coroutine starts once per
            // successful link and not again on later frames.
            mState = TUdpState.ReadyToWork;
            StartCoroutine(coReadyToWork());
        }
        // 处理队列中的消息
        List<byte[]> packed = null;
        int messageCount = 0;
        // Dequeue returns null on an empty queue, which ends the loop before the cap.
        // Post-increment means the cap check runs before each dequeue.
        while (messageCount++ < MaxMessageCount && (packed = mUdpMessages.Dequeue()) != null)
        {
            // A throw in one packet skips the rest of its batch, but the next batch is still
            // processed.
            try
            {
                for (int i = 0; i < packed.Count; ++i)
                    NotifyContent(packed[i]);
            }
            catch { }
        }
    }
    #region Function
    /// <summary>
    /// 订阅数据读取完消息
    /// </summary>
    /// <param name="callBack"></param>
    public static void AddListener(OnUdpMessage callBack)
    {
        // Adding the same delegate twice has no effect, so each callback is invoked once per
        // packet.
        lock (mListeners)
        {
            if (!mListeners.Contains(callBack))
                mListeners.Add(callBack);
        }
    }

    /// <summary>
    /// 清除消息订阅
    /// </summary>
    /// <param name="callBack"></param>
    public static void RemoveListenter(OnUdpMessage callBack)
    {
        lock (mListeners)
        {
            mListeners.Remove(callBack);
        }
    }

    /// <summary>
    /// 关闭消息读写
    /// </summary>
    public static void Close()
    {
        // The handle is released and the state reset. mBlocking makes OnReceived drop data and
        // mutes failure and broken events until AutoConnect clears it.
        mBlocking = true;
        mState = TUdpState.None;
        if (mTUdpHandle != null)
        {
            mTUdpHandle.Release();
            mTUdpHandle = null;
        }
        // Batches queued but not yet drained by Update are discarded.
        mUdpMessages.Clear();
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="content"></param>
    public static void Send(byte[] content)
    {
        // No-op while there is no handle; send errors are swallowed, so callers get no failure
        // signal.
        try
        {
            if (mTUdpHandle != null)
                mTUdpHandle.SendTo(content);
        }
        catch { }
    }
    #endregion

    #region Method
    /// <summary>
    /// 连接服务器方法
    /// </summary>
    /// <param name="param"></param>
    static void OnJoinGuildWar(object[] param)
    {
        // Numbers arrive boxed as double and are narrowed through double casts; any other boxed
        // type throws an InvalidCastException here.
        mToHost = (string)param[0];
        mPort = (int)(double)param[1];
        mRoomId = (ushort)(double)param[2];
        mUnitIndex = (ushort)(double)param[3];
        mLinkCode = (uint)(double)param[4];
        AutoConnect();
    }

    /// <summary>
    /// 开始交互
    /// </summary>
    static void AutoConnect()
    {
        // Only one handle exists at a time; the old one is released before the new link starts.
        if (mTUdpHandle != null)
        {
            mTUdpHandle.Release();
            mTUdpHandle = null;
        }

        mState = TUdpState.Linking;
        // Clearing mBlocking lets the new handle's data and events through again after a Close.
        mBlocking = false;
        mTUdpHandle = new TUdpHandle(mToHost, mPort);
        mTUdpHandle.AutoConnect();
    }

    /// <summary>
    /// 退出帮会战交互
    /// </summary>
    /// <param name="param"></param>
    static void OnExitGuildWar(object[] param)
    {
        Close();
    }

    /// <summary>
    /// Reconnects with the host, port and ids stored by the last join event.
    /// </summary>
    static void OnReBuildUdpLink(object[] param)
    {
        AutoConnect();
    }

    /// <summary>
    /// Repeats the handshake until the state leaves ReadyToWork, either through a JoinOpt reply or
    /// through Close.
    /// </summary>
    IEnumerator coReadyToWork()
    {
        while (mState == TUdpState.ReadyToWork)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms))
                {
                    // Handshake is 8 bytes in BinaryWriter little-endian order: room id (2), unit
                    // index (2), link code (4).
                    bw.Write(mRoomId);
                    bw.Write(mUnitIndex);
                    bw.Write(mLinkCode);
                    Send(ms.ToArray());
                }
            }
            // Waits 60 frames between handshakes, about one second at 60 fps.
            for (int i = 0; i < 60; ++i) yield return null;
        }
    }

    /// <summary>
    /// Each packet starts with a ushort op code, and the rest of the packet is read according to
    /// that code.
    /// </summary>
    static void NotifyContent(byte[] content)
    {
        try
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(content))
            using (System.IO.BinaryReader br = new System.IO.BinaryReader(ms))
            {
                FightLibrary.ST_FightOPCode st_opCode = (FightLibrary.ST_FightOPCode)br.ReadUInt16();// OP_Code
                switch (st_opCode)
                {
                    case FightLibrary.ST_FightOPCode.JoinOpt:
                        // Reaching Working ends the handshake loop. The event payload 2 marks the
                        // join reply, where 1 marks the socket connect.
                        mState = TUdpState.Working;
                        GameEvent.TriggerEvent(GameEventType.GET_UdpLinkSuccess, new object[]{2});
                        break;
                    case FightLibrary.ST_FightOPCode.MoveOpt:
                        try
                        {
                            // Layout after the op code: ushort id, float rotation Y, three floats
                            // position, float speed, which makes 24 bytes with the op code.
                            ushort id = br.ReadUInt16();
                            
                            float rY = br.ReadSingle();
                            Vector3 loc = new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                            float speed = br.ReadSingle();
                            ClsMoveInfo moveInfo = new ClsMoveInfo(id, loc, rY, speed);
                            PlayersManager.Single.ReceiveMoveInfo(moveInfo);
                        }
                        catch { CLog.LogError("MsgOtherMove read is err"); }
                        break;
                    case FightLibrary.ST_FightOPCode.SelfMoveOpt:
                        try
                        {
                            // Same as MoveOpt but with no id field (22 bytes in total). The local
                            // player's UID is used instead.
                            float my_rY = br.ReadSingle();
                            Vector3 my_loc = new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                            float my_speed = br.ReadSingle();
                            ClsMoveInfo my_moveInfo = new ClsMoveInfo(PlayersManager.Single.MyUID, my_loc, my_rY, my_speed);
                            PlayersManager.Single.ReceiveMoveInfo(my_moveInfo);
                        }
                        catch { CLog.LogError("MsgMyMove read is err"); }
                        break;
                    case FightLibrary.ST_FightOPCode.CallBackOpt:// 快速响应方法
                        // BinaryReader.ReadString expects a 7-bit-encoded length prefix before the
                        // UTF-8 bytes.
                        GameNetService.QuickResponse(br.ReadString());
                        break;
                    default:
                        // Every listener gets the same reader, which is already past the op code.
                        // Each listener starts reading where the previous one stopped.
                        for (int i = 0; i < mListeners.Count; ++i)
                        {
                            try { mListeners[i].Invoke((FightLibrary.UdpMessageType)(ushort)st_opCode, br); }
                            catch (Exception ex) { CLog.LogError("udp lua  read is err " + st_opCode + " err:" + ex.ToString()); }
                        }
                        break;
                }
            }
        }
        catch { }
    }

    void OnDestroy()
    {
        if (mTUdpHandle != null)
        {
            mTUdpHandle.Release();
            mTUdpHandle = null;
        }
    }
    #endregion

    #region Class
    enum TUdpState
    {
        None,
        Linking,
        /// <summary>
        /// LinkSuccess is set to 3, so ReadyToWork is 4 and Working is 5.
        /// </summary>
        LinkSuccess = 3,
        ReadyToWork,
        Working,
    }

    class TUdpHandle : TUdpNet
    {
        public TUdpHandle(string host, int port) : base(host, port){}

        protected override void OnConnected(bool ok)
        {
            // A successful connect is reported even while mBlocking is set. Only the failure event
            // is muted by it.
            if (ok)
            {
                mState = TUdpState.LinkSuccess;
                GameEvent.TriggerEvent(GameEventType.GET_UdpLinkSuccess, new object[]{1});
            }
            else if (!mBlocking)
            {
                GameEvent.TriggerEvent(GameEventType.GET_UdpLinkFailed, null);
            }
        }

        protected override void OnClosed(SocketError error)
        {
            // Closures while Linking or None raise no broken event; a failed connect is reported
            // by OnConnected instead.
            if (FightUdpNet.mState == TUdpState.Working || FightUdpNet.mState == TUdpState.ReadyToWork)
            {
                if (!mBlocking)
                {
                    GameEvent.TriggerEvent(GameEventType.GET_UdpLinkBroken, null);
                }
            }
        }

        protected override void OnReceived(List<byte[]> content)
        {
            if (!mBlocking)
            {
                // Batches are queued whole, and Update later unpacks them packet by packet.
                FightUdpNet.mUdpMessages.Enqueue(content);
            }
        }
    }

    /// <summary>
    /// Locks every operation on the inner queue, so the socket callbacks and Update can share it.
    /// </summary>
    class SafeQueue<T>
    {
        Queue<T> mQueue = new Queue<T>();
        public T Dequeue()
        {
            lock (mQueue)
            {
                // Returns default(T), which is null for the List<byte[]> used here, so an empty
                // queue reads as "no item".
                if (mQueue.Count == 0) return default(T);
                return mQueue.Dequeue();
            }
        }

        public void Enqueue(T item)
        {
            lock (mQueue)
            {
                mQueue.Enqueue(item);
            }
        }

        public void Clear()
        {
            lock (mQueue)
            {
                mQueue.Clear();
            }
        }
    }
    #endregion
}
