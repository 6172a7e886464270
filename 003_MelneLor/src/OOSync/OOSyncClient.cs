using System;
using System.Collections.Generic;

namespace OOSync
{
    /// <summary>
    /// Keeps the objects the game server syncs down, one tree of SyncObj per server id (sid).
    /// A "_Sync" push is a map: "sid" (default 0), "tm" (server time as a Windows file time), "d" (a
    /// merge patch of the tree: a map is a child object, a string an attribute, null deletes the child
    /// or attribute) and "f" ("1" once the first full sync is over).
    /// A QKEvent bound to (sid, path, attribute) is called with the SyncObj when that attribute changes.
    /// </summary>
    public class OOSyncClient : MonoEX.Singleton<OOSyncClient>
    {
        private readonly Dictionary<uint, SyncObj> m_Roots = new Dictionary<uint, SyncObj>();
        private readonly Dictionary<uint, TimeSpan> m_SvrTimeOffsets = new Dictionary<uint, TimeSpan>();
        private readonly Dictionary<string, QKEvent> m_Events = new Dictionary<string, QKEvent>();
        private bool m_IsFirstOver = false;

        public bool IsFirstOver { get { return m_IsFirstOver; } }

        public bool DoDispatcher(QK_JsonValue_Map jsonMap)
        {
            if (jsonMap == null || "_Sync" != jsonMap.StrValue("n"))
                return false;

            string s = jsonMap.StrValue("sid");
            uint sid = string.IsNullOrEmpty(s) ? 0 : uint.Parse(s);

            string tm = jsonMap.StrValue("tm");
            if (!string.IsNullOrEmpty(tm))
                m_SvrTimeOffsets[sid] = DateTime.Now - DateTime.FromFileTime(long.Parse(tm));

            QK_JsonValue_Map data = jsonMap["d"] as QK_JsonValue_Map;
            if (data != null)
                Merge(GetRoot(sid), data);

            if (jsonMap.StrValue("f") == "1")
                m_IsFirstOver = true;
            return true;
        }

        private void Merge(SyncObj obj, QK_JsonValue_Map data)
        {
            foreach (KeyValuePair<string, QK_JsonValue> kv in data)
            {
                QK_JsonValue_Map childData = kv.Value as QK_JsonValue_Map;
                if (childData != null)
                {
                    Merge(obj.GetChild(kv.Key), childData);
                    continue;
                }
                string value = (string)(kv.Value as QK_JsonValue_Str);
                if (value == null)
                {
                    obj.RemoveChild(kv.Key);
                    if (obj.key_values.Remove(kv.Key))
                        Notify(obj, kv.Key);
                }
                else if (obj.GetValue(kv.Key) != value)
                {
                    obj.SetValue(kv.Key, value);
                    Notify(obj, kv.Key);
                }
            }
        }

        private void Notify(SyncObj obj, string attrName)
        {
            QKEvent evt;
            if (m_Events.TryGetValue(EventKey(obj.sid, obj.Path, attrName), out evt))
                evt.Call((object)obj);
        }

        private SyncObj GetRoot(uint sid)
        {
            SyncObj root;
            if (!m_Roots.TryGetValue(sid, out root))
            {
                root = new SyncObj(sid);
                m_Roots.Add(sid, root);
            }
            return root;
        }

        /// <summary>
        /// path is the names from the root joined by '/', e.g. "ply/SLHeros". null when an object
        /// on the way is missing and autoCreate is false.
        /// </summary>
        public SyncObj GetObject(uint sid, string path, bool autoCreate)
        {
            if (!autoCreate && !m_Roots.ContainsKey(sid))
                return null;
            SyncObj obj = GetRoot(sid);
            foreach (string name in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                obj = obj.GetChild(name, autoCreate);
                if (obj == null)
                    return null;
            }
            return obj;
        }

        public DateTime ToSvrTime(uint sid, DateTime time)
        {
            TimeSpan offset;
            return m_SvrTimeOffsets.TryGetValue(sid, out offset) ? time - offset : time;
        }

        public void BindValueChangedEvent(uint sid, string path, string attrName, QKEvent evt)
        {
            m_Events[EventKey(sid, path, attrName)] = evt;
        }

        public QKEvent GetValueChangedEvent(uint sid, string path, string attrName)
        {
            QKEvent evt;
            return m_Events.TryGetValue(EventKey(sid, path, attrName), out evt) ? evt : null;
        }

        /// <summary>
        /// Drops every event bound under the object at path.
        /// </summary>
        public void RemoveValueChangedEvent(uint sid, string path)
        {
            string prefix = EventKey(sid, path, string.Empty);
            foreach (string key in new List<string>(m_Events.Keys))
                if (key.StartsWith(prefix, StringComparison.Ordinal))
                    m_Events.Remove(key);
        }

        public void RemoveValueChangedEvent(uint sid, string path, string attrName, IEventCallback callBack)
        {
            QKEvent evt = GetValueChangedEvent(sid, path, attrName);
            if (evt != null)
                evt.RemoveCallback(callBack);
        }

        /// <summary>
        /// Forgets the synced objects and server times (bound events stay).
        /// </summary>
        public void Clean()
        {
            m_Roots.Clear();
            m_SvrTimeOffsets.Clear();
            m_IsFirstOver = false;
        }

        private static string EventKey(uint sid, string path, string attrName)
        {
            return sid + "|" + path.Trim('/') + "|" + attrName;
        }
    }
}
