/*
 * Forwards log entries at or above a set level to a remote host over a network link. The
 * constructor reads the last login user and zone ids once, removes any existing sender component,
 * adds a new nested sender on a fresh GameObject and connects it. Each later Log call turns the
 * entry into a map string and passes it to that sender.
 */
using UnityEngine;
using System.Net.Sockets;
using System;
using MibeVio;
using QKSDKUtils;

namespace Log
{
    public class RemoteLogPlugin : ICLogPlugin
    {
        private int m_logLevel;
        private RemoteLogSender m_sender;
        private ILogHandler m_logHandler;

        /// <summary>
        /// Captured once in the constructor, so every entry carries the ids of the login that was
        /// current when the plugin was built.
        /// </summary>
        private string m_userId = string.Empty;
        private string m_zoneId = string.Empty;

        public RemoteLogPlugin(string host, int port, int logLevel)
        {
            m_userId = QKSDK.SDKInstance.LastLoginUserId;
            m_zoneId = QKSDK.SDKInstance.LastLoginZoneId;
            m_logLevel = logLevel;

            // Keeps one sender alive; only the old component is destroyed, not the GameObject it
            // sat on.
            RemoteLogSender existing = GameObject.FindObjectOfType<RemoteLogSender>();
            if (existing != null)
            {
                GameObject.Destroy(existing);
            }

            GameObject go = MemoryManage.Create<GameObject>(new GameObject("RemoteLog"));
            m_sender = go.AddComponent<RemoteLogSender>();

            m_sender.Connect(host, port);
        }

        public int Level
        {
            get
            {
                return m_logLevel;
            }
        }

        public ILogHandler LogHandler
        {
            get
            {
                return m_logHandler;
            }
            set
            {
                m_logHandler = value;
            }
        }

        public void Log(CLogType type, string content)
        {
            SendLog(type, content);
        }

        protected void SendLog(CLogType type, string content)
        {
            // The numeric log type is compared with the threshold; with Level 2, a type of 1 is
            // dropped and a type of 2 or higher is sent.
            if ((int)type >= Level)
            {
                QK_JsonValue_Map map = MemoryManage.Create<QK_JsonValue_Map>(new QK_JsonValue_Map());
                map.addStrValue("n", "RemoteLog");
                map.addStrValue("Type", ((int)type).ToString());
                map.addStrValue("Content", content);

                map.addStrValue("UserId", m_userId);
                map.addStrValue("ZoneId", m_zoneId);
                // Relies on Connect having set the link, which the constructor always does before
                // Log can be called.
                m_sender.Send(map.ToString());
            }
        }

        class RemoteLogSender : MonoBehaviour
        {
            private ExternalLink m_link;

            public void Connect(string host, int port)
            {
                base.gameObject.AutoInstance<PacketEncoder_Bin>();
                m_link = base.gameObject.AutoInstance<ExternalLink_Net>();
                // Sets the select client's receive polling interval to one second.
                m_link.GetComponent<NetModel_SelectClient>().RecvUpdateInterval = 1.0f;
                m_link.Address = ExternalLink_Net.GenerateAddr(host, port);
                m_link.Conn();
            }

            public void Send(string message)
            {
                    m_link.Notify(CConvert.ToBytes(message), 0);
            }
        }
    }
}
