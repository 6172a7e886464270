/*
 * Keeps a framed TCP link to a relay node, using NMCoder_QKNode, with an optional "soft" reconnect
 * session layered on top. Conn creates a TcpIPClient and routes its callbacks to OnConn, OnClose
 * and OnRecv. With auto-reconnect on, OnConn first sends a flag-255 JSON handshake: "_cl" on a
 * first connect, or "_rl" with uid, last downlink serial and pass when resuming. Flag-255 replies
 * are consumed by DoReLinkNM; every other packet goes to the RecvBin event. Send keeps the last
 * MaxRetryNumber packets so that, after a resume, those the server has not acknowledged are sent
 * again. Failed connects or closes are retried up to MaxRetryNumber times; after that
 * OnSwithServer wipes the session and Disconnected fires.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;

namespace MonoEX
{
    public class QKNodeClient : IDisposable,IQKNodeClient
    {
        /// <summary>
        /// Static, so shared by every QKNodeClient instance; Conn later points NetRev_Thread.Single
        /// and NetSend_Thread.Single at each new TcpIPClient.
        /// </summary>
        public static NetRev_Thread netRevThread=null;
        public static NetSend_Thread netSendThread=null;
        /// <summary>
        /// Used as the default lid in Send and as the lid of the handshake packets.
        /// </summary>
        public const uint INVALID_LID = 0xffffffff;

        /// <summary>
        /// Limits both the uplink replay buffer and the number of reconnect attempts, and is sent
        /// to the server as "m" in "_cl".
        /// </summary>
        const int MaxRetryNumber = 5;

        /// <summary>
        /// Post-incremented in Send, so the first packet after a reset gets serial 0; OnSwithServer
        /// resets it.
        /// </summary>
        int m_serialNumberSeed = 0;


        class UplinkPacketInfo
        {
            public byte[] buff;
            public uint lid; 
            public int serialNumber;
            public byte flag;
        }
        /// <summary>
        /// Oldest first, and only filled while auto-reconnect is on.
        /// </summary>
        List<UplinkPacketInfo> m_UplinkPackets = new List<UplinkPacketInfo>();
        /// <summary>
        /// Set from each non-control packet and reported as "s" in "_rl"; -1 means nothing has been
        /// received yet.
        /// </summary>
        int m_lastDownlinkPacketSerialNumber = -1;
        /// <summary>
        /// Taken from the "s" of a successful "_rerl"; only buffered packets with a larger serial
        /// are resent.
        /// </summary>
        int m_lastUplinkPacketSerialNumber = -1;

        public QKNodeClient()
        {
            this.OnSwithServer();
			// m_ClientObj is still null here because OnSwithServer has just cleared it.
			if (netRevThread == null)
			netRevThread = NetRev_Thread.Single == null ? new NetRev_Thread(m_ClientObj) : NetRev_Thread.Single;
			if (netSendThread == null)
			netSendThread = NetSend_Thread.Single == null ? new NetSend_Thread(m_ClientObj) : NetSend_Thread.Single;
        }


        #region 断线重连支持

        ulong m_uid = 0;

        string m_relinkPass;

        /// <summary>
        /// Set to CreateSoftConnectSuccess by "_recl". It decides whether OnConn sends "_rl" or
        /// "_cl", and whether a failure fires SoftDisconnected.
        /// </summary>
        SoftConnectClientST m_ST = SoftConnectClientST.None;

        /// <summary>
        /// Reconnect attempts since the last success; reset by "_recl", by a successful "_rerl" and
        /// by OnSwithServer.
        /// </summary>
        int m_RetryCount = 0;
        #endregion


        #region 缓存上一次的IP和端口
        /// <summary>
        /// Compared in Conn to tell a reconnect to the same target from a switch to a different
        /// server.
        /// </summary>
        string m_lastIP;
        int m_lastPort;
        bool m_lastAutoReConn;
        #endregion

        enum SoftConnectClientST
        {
            None, CreateSoftConnectSuccess
        }

        TcpIPClient m_ClientObj = null;
        public delegate void CB_SoftDisconnected();
        public delegate void CB_Disconnected();
        public delegate void CB_Conn();
        public delegate void CB_SoftConn();
        public delegate void CB_RecvBin(byte[] nm, uint lid);
        public delegate void CB_RecvJson(QK_JsonValue_Map nm, uint lid);
        public delegate void CB_Destroy();

        private event CB_SoftDisconnected _Event_SoftDisconnected;

        private event CB_Disconnected _Event_Disconnected;

        private event CB_Conn _Event_Conn;

        private event CB_SoftConn _Event_SoftConn;


        private event CB_RecvBin _Event_RecvBin;

        private event CB_Destroy _Event_Destroy;

        public void AddEvent_SoftDisconnected(CB_SoftDisconnected callBack)
        {
            this._Event_SoftDisconnected += callBack;
        }

        public void AddEvent_Disconnected(CB_Disconnected callBack)
        {
            this._Event_Disconnected += callBack;
        }

        public void AddEvent_Conn(CB_Conn callBack)
        {
            this._Event_Conn += callBack;
        }

        public void AddEvent_SoftConn(CB_SoftConn callBack)
        {
            this._Event_SoftConn += callBack;
        }

        public void AddEvent_RecvBin(CB_RecvBin callBack)
        {
            this._Event_RecvBin += callBack;
        }

        public void AddEvent_Destroy(CB_Destroy callBack)
        {
            this._Event_Destroy += callBack;
        }

        public void RemoveEvent_SoftDisconnected(CB_SoftDisconnected callBack)
        {
            this._Event_SoftDisconnected -= callBack;
        }

        public void RemoveEvent_Disconnected(CB_Disconnected callBack)
        {
            this._Event_Disconnected -= callBack;
        }

        public void RemoveEvent_Conn(CB_Conn callBack)
        {
            this._Event_Conn -= callBack;
        }

        public void RemoveEvent_SoftConn(CB_SoftConn callBack)
        {
            this._Event_SoftConn -= callBack;
        }

        public void RemoveEvent_RecvBin(CB_RecvBin callBack)
        {
            this._Event_RecvBin -= callBack;
        }

        public void RemoveEvent_Destroy(CB_Destroy callBack)
        {
            this._Event_Destroy -= callBack;
        }

        public  void Update()
        {
            // Does nothing between OnSwithServer and the next Conn, while m_ClientObj is null.
            if (m_ClientObj != null)
            {
                m_ClientObj.Update();
            }
        }
     
        public void Dispose()
        {
            // Close returns early when there is no client, but Destroy still fires.
            Close();

            if (_Event_Destroy != null)
            {
                _Event_Destroy();
            }
        }

        public  void Conn(string ip, int port,bool autoReConn)
        {
            // Changing any of ip, port or autoReConn wipes serials, the replay buffer, the soft
            // state and the retry count. Reconnecting to the same target keeps them, so a soft
            // session can resume.
            if (m_lastPort!=port || m_lastIP !=ip || m_lastAutoReConn!=autoReConn)
            {
                OnSwithServer();
                m_lastIP = ip;
                m_lastPort = port;
                m_lastAutoReConn = autoReConn;

            }
            if (m_ClientObj != null)
            {
                // On a same-target reconnect the old socket is disposed without resetting session
                // state.
                m_ClientObj.Dispose();
            }

            m_ClientObj = new TcpIPClient(new NMCoder_QKNode());

            // The handlers are assigned with = rather than +=, so each new TcpIPClient reports
            // only to this instance.
            m_ClientObj.Event_Conn = OnConn;
            m_ClientObj.Event_Close = OnClose;

            m_ClientObj.Event_Recv = OnRecv;


		    if (NetRev_Thread.Single != null)
		        NetRev_Thread.Single.TIPClient = m_ClientObj;
		    if (NetSend_Thread.Single != null)
		        NetSend_Thread.Single.TIPClient = m_ClientObj;

            // The result of the connect attempt comes back through OnConn.
            m_ClientObj.Connect(ip, port);
        }


        public void Send(byte[] msg,byte flag,uint lid = QKNodeClient.INVALID_LID)
        {
            // A serial is used up even if _Send drops the packet while disconnected; with
            // auto-reconnect the packet is still buffered for replay.
            int serialNumber = m_serialNumberSeed++;

            if (m_lastAutoReConn)
            {
                UplinkPacketInfo info = new UplinkPacketInfo();
                info.buff = msg;
                info.lid = lid;
                info.serialNumber = serialNumber;
                info.flag = flag;
                m_UplinkPackets.Add(info);


                // Keeps only the newest MaxRetryNumber entries: after seven sends, serials 2 to 6
                // remain.
                while (m_UplinkPackets.Count > MaxRetryNumber)
                {
                    m_UplinkPackets.RemoveAt(0);
                }
            }


            _Send(msg, flag, lid,serialNumber);
        }

        /// <summary>
        /// Fires SoftDisconnected only while a client exists, then always reconnects to the cached
        /// target, which keeps session state because the target is unchanged.
        /// </summary>
        public void ResultTimeout()
        {
            if (m_ClientObj != null && _Event_SoftDisconnected != null)
            {
                _Event_SoftDisconnected();
            }

            this.Conn(m_lastIP, m_lastPort, m_lastAutoReConn);
        }

        public  void Close()
        {
            // After OnSwithServer the field is null, so a second Close does not fire Disconnected
            // again.
            if (m_ClientObj == null)//避免多次Close
            {
                return;
            }
            OnSwithServer();
            if(_Event_Disconnected != null)
            {
                _Event_Disconnected();
            }
        }
        public  void SoftClose()
        {
            // Only acts for auto-reconnect links. It disposes the socket but leaves m_ClientObj
            // set, so OnClose does not return early and goes on into the retry path.
            if (m_lastAutoReConn == false)
            {
                return;
            }
            if (m_ClientObj == null)//避免多次Close
            {
                return;
            }

            m_ClientObj.Dispose();
            this.OnClose();
        }

        private void OnSwithServer()
        {

            if (m_ClientObj != null)
            {
                // The field is cleared before Dispose, so OnClose and OnRecv, which return on
                // null, ignore anything the old client raises.
                TcpIPClient objTep = m_ClientObj;
                m_ClientObj = null;
                objTep.Dispose();//释放上一次资源
            }


            m_serialNumberSeed = 0;
            m_lastDownlinkPacketSerialNumber = -1;
            m_ST = SoftConnectClientST.None;
            m_UplinkPackets.Clear();
            m_RetryCount = 0;
        }

        /// <summary>
        /// With auto-reconnect an open socket is not enough; the "_recl" handshake must also have
        /// succeeded.
        /// </summary>
        public bool IsConnValid {
            get {
                return m_lastAutoReConn ? IsConnd && m_ST == SoftConnectClientST.CreateSoftConnectSuccess : IsConnd;
            }
        }

        private void OnConn(bool isOK)
        {
            // A failed TCP connect goes through the retry logic when auto-reconnect is on;
            // otherwise it tears everything down.
            if (!isOK)
            {
                if (m_lastAutoReConn)
                    this.OnClose();
                else
                    this.Close();
                return;
            }
            if (m_lastAutoReConn)
            {
                // Resumes the session with the uid and pass from the earlier "_recl" and the last
                // downlink serial.
                if (m_ST == SoftConnectClientST.CreateSoftConnectSuccess)//断线重连
                {
                    QK_JsonValue_Array arrValue = new QK_JsonValue_Array();
                    arrValue.addStrValue("n", "_rl");
                    arrValue.addStrValue("u", this.m_uid.ToString());
                    arrValue.addStrValue("s", this.m_lastDownlinkPacketSerialNumber.ToString());
                    arrValue.addStrValue("p", this.m_relinkPass);

                    string json = arrValue.ToString();

                    byte[] buff = Encoding.UTF8.GetBytes(json);

                    // Flag 255 marks control packets; they go out with serial 0 and are never put
                    // in the replay buffer.
                    _Send(buff, 255, INVALID_LID, 0);
                }
                else //首连
                {
                    // First connect: sends MaxRetryNumber as "m" and the constant 60000 as "t".
                    QK_JsonValue_Array arrValue = new QK_JsonValue_Array();
                    arrValue.addStrValue("n", "_cl");
                    arrValue.addStrValue("m", MaxRetryNumber.ToString());
                    arrValue.addStrValue("t", "60000");

                    string json = arrValue.ToString();

                    byte[] buff = Encoding.UTF8.GetBytes(json);

                    _Send(buff, 255, INVALID_LID, 0);
                }
            }
            else
            {
                // With the counter at its maximum, OnConnectFailed goes straight to teardown on
                // any later close.
                m_RetryCount = MaxRetryNumber;//不自动重连的链接禁止重连
                if (_Event_Conn != null)
                    _Event_Conn();
            }

        }
        private void OnRecv(byte[] buff, object[] pm)
        {
			//处理重连,拦截数据
			if (m_ClientObj == null) {
				return;
			}

            uint lid;
            int serialNumber;
            byte flag;
            NMCoder_QKNode.ParseDecodingParam(pm,out lid, out serialNumber, out flag);
            
            // Control replies are handled here and are neither forwarded nor counted as downlink
            // serials.
            if (flag == 255)
            {
                DoReLinkNM(buff, serialNumber);
                return;
            }

            m_lastDownlinkPacketSerialNumber = serialNumber;
            
            if (_Event_RecvBin != null)
            { 
                _Event_RecvBin(buff,lid);
            }
            
        }


        /// <summary>
        /// 处理重连数据包
        /// </summary>
        /// <param name="msgBuf"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private bool DoReLinkNM(byte[] msgBuf,int serialNumber)
        {
            QK_JsonValue_Map nm = null;
            // Empty payloads, or those starting with '*', are not parsed as JSON and are dropped.
            if (msgBuf.Length < 1 || msgBuf[0] == '*')//不是json格式
            {
                return false;
            }
            string json = System.Text.Encoding.UTF8.GetString(msgBuf);
            QK_JsonValue_Map m = new QK_JsonValue_Map();
            m.Parse(json);
            string NMName = m.StrValue("n");
            if (NMName == null)
            {
                return false;
            }
            else
            {
                nm = m;
                string NMType = NMName;
                switch (NMType)
                {
                    // Sets up the soft session. ulong.Parse throws if "u" is missing or not
                    // numeric.
                    case "_recl":  //重连成功
                        {
                            this.m_RetryCount = 0;
                            this.m_relinkPass = m.StrValue("p");
                            this.m_ST = SoftConnectClientST.CreateSoftConnectSuccess;
                            this.m_uid = ulong.Parse(m.StrValue("u"));
                            if (this._Event_Conn != null)
                            {
                                _Event_Conn();
                            }


                            return true;
                        }
                    // Reply to "_rl": any isok other than 1 ends the session completely; int.Parse
                    // throws on a missing value.
                    case "_rerl": //重新连接成功
                        {
                            int isOk = int.Parse(m.StrValue("isok"));

                            if (isOk != 1)
                            {
                                this.OnSwithServer();
                                if (_Event_Disconnected != null)
                                {
                                    _Event_Disconnected();
                                }
                            }
                            else
                            {
                                this.m_RetryCount = 0;
                                this.m_lastUplinkPacketSerialNumber = int.Parse(m.StrValue("s"));
                            }
                            return true;
                        }
                    case "_downlinkPacketEnd":
                        {

                            // Buffered serials 2 to 6 with an acknowledged serial of 4 resend 5
                            // and then 6, keeping their original serials.
                            foreach (UplinkPacketInfo nmInfo in this.m_UplinkPackets)
                            {
                                if (nmInfo.serialNumber > this.m_lastUplinkPacketSerialNumber)
                                {
                                    _Send(nmInfo.buff, nmInfo.flag, nmInfo.lid, nmInfo.serialNumber);
                                }
                            }
                            if (_Event_SoftConn != null)
                            {
                                _Event_SoftConn();
                            }

                            return true;
                        }
                    default:
                        return false;
                }
            }
        }

        private void OnClose()
        {
			// Null means the link was closed on purpose through OnSwithServer, so no retry
			// happens.
			if (m_ClientObj == null) {
				return;
			}
            this.OnConnectFailed();//自动重连
        }
        private void OnConnectFailed()
        {
            // Once a soft session exists, SoftDisconnected fires only on the first attempt (count
            // 0). Conn does not reset the counter because the target is unchanged, so the count
            // keeps rising across attempts.
            if (m_ST == SoftConnectClientST.CreateSoftConnectSuccess && this.m_RetryCount < QKNodeClient.MaxRetryNumber)
            {
                if (m_RetryCount == 0)
                {
                    if (_Event_SoftDisconnected != null)
                    {
                        _Event_SoftDisconnected();
                    }
                }
                this.Conn(this.m_lastIP, this.m_lastPort, this.m_lastAutoReConn);

                this.m_RetryCount++;
            }
            else if (this.m_RetryCount < QKNodeClient.MaxRetryNumber)  //第一次失败重连
            {
                this.Conn(this.m_lastIP, this.m_lastPort, this.m_lastAutoReConn);

                this.m_RetryCount++;
            }
            else
            {
                // After MaxRetryNumber failed attempts the session is wiped and Disconnected
                // fires.
                this.OnSwithServer();
                    
                if (_Event_Disconnected != null)
                { 
                    _Event_Disconnected();
                }
            }

        }

        private bool IsConnd
        {
            get
            {
                return this.m_ClientObj != null && this.m_ClientObj.IsConnd;
            }
        }
        private void _Send(byte[] buff, byte flag, uint lid, int serialNumber)
        {
            // Packets are dropped silently while disconnected; only what Send buffered can be
            // replayed later.
            if (IsConnd == false)
            {
                return;
            }

            m_ClientObj.Send(buff, NMCoder_QKNode.MakeCodingParam(lid, flag,serialNumber));
        }


    }
}
