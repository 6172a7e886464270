/*
 * Routes server push messages to named events. Dispatcher accepts only maps whose "n" field is
 * "CSync". It takes the event name from "m" and calls that event's QKEvent with the "j" entry,
 * which is null when "j" is not a map. BindEvent creates the QKEvent on first use, either from Lua
 * through the static overload or from C# with an IEventCallback. RemoveEvent either disposes and
 * drops a whole event or removes one callback from it.
 */
using System.Collections.Generic;
using LuaInterface;

namespace OOSync
{
    public class ActivePushSync : MonoEX.Singleton<ActivePushSync>
    {
        private Dictionary<string, QKEvent> EventList = MemoryManage.Create(new Dictionary<string, QKEvent>());

        /// <summary>
        /// Returns the same instance as Single.
        /// </summary>
        public static ActivePushSync LuaSingle
        {
            get
            {
                return Single;
            }
        }

        /// <summary>
        /// 服务器到客户端的推送信息
        /// </summary>
        /// <param name="jsonMap"></param>
        public void Dispatcher(QK_JsonValue_Map jsonMap)
        {
            if (null == jsonMap)
                return;
			if ("CSync" != jsonMap.StrValue("n"))
				return;

            var name = jsonMap.StrValue("m");
			if (string.IsNullOrEmpty (name)) {
				return;;
			}
            
            QK_JsonValue_Map json = jsonMap["j"] as QK_JsonValue_Map;
            // Names with no bound event are ignored without logging.
            if (EventList.ContainsKey(name))
            {
				if(EventList[name] != null) {
					EventList[name].Call(json);
				} else {
					CLog.LogError ("ActivePushSync EventList is error paths:" + json);
				}
            }
        }

        public static void BindEvent(string eveName, object obj, LuaFunction luaFun)
        {
            if (!Single.EventList.ContainsKey(eveName))
            {
                Single.EventList.Add(eveName, MemoryManage.Create(new QKEvent()));
            }
            Single.EventList[eveName].AddCallback(obj, luaFun);
        }

        public void BindEvent(string eveName, IEventCallback callBack)
        {
            if (!EventList.ContainsKey(eveName))
            {
                EventList.Add(eveName, MemoryManage.Create(new QKEvent()));
            }
            EventList[eveName].AddCallback(callBack);
        }

        public void RemoveEvent(string eveName)
        {
            if (EventList.ContainsKey(eveName))
            {
                EventList[eveName].Dispose();
                EventList.Remove(eveName);
            }
        }

        public void RemoveEvent(string eveName, IEventCallback callBack)
       {
            // Only one callback is removed; an emptied QKEvent stays in the list until the whole
            // event is removed.
            if (EventList.ContainsKey(eveName)&& EventList[eveName].HasCallback)
            {
                EventList[eveName].RemoveCallback(callBack);
            }
        }
    }
}
