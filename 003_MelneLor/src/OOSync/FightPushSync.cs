/*
 * Forwards fight push messages. Dispatcher accepts maps whose "name" field is "FSync" and calls
 * the event bound as "ReFightPush" with the whole map. Events bound under any other name are
 * therefore never called by Dispatcher. Binding and removal work as in ActivePushSync: a QKEvent
 * is created on first bind, and it is removed either whole or one callback at a time.
 */
using System.Collections.Generic;
using LuaInterface;

namespace OOSync
{
	public class FightPushSync : MonoEX.Singleton<FightPushSync>
    {
        private Dictionary<string, QKEvent> EventList = MemoryManage.Create(new Dictionary<string, QKEvent>());

        public static FightPushSync LuaSingle
        {
            get
            {
                return Single;
            }
        }

        /// <summary>
		/// 服务器到客户端的战斗推送信息
        /// </summary>
        /// <param name="jsonMap"></param>
        public void Dispatcher(QK_JsonValue_Map jsonMap)
        {
            if (null == jsonMap)
                return;

            string token = jsonMap.StrValue("name");
			if ("FSync" != token)
				return;

			// The event name is fixed and is not read from the message.
			string eveName = "ReFightPush";
			if (EventList.ContainsKey(eveName))
            {
				if(EventList[eveName] != null) {
					EventList[eveName].Call(jsonMap);
				} else {
					CLog.LogError ("FightPushSync EventList is error name:" + eveName);
				}
            }
        }

		/// <summary>
		/// Static so Lua can bind without an instance; it goes through Single, which is the same
		/// instance Dispatcher uses.
		/// </summary>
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
            // Removing a callback never deletes the event entry itself.
            if (EventList.ContainsKey(eveName)&& EventList[eveName].HasCallback)
            {
                EventList[eveName].RemoveCallback(callBack);
            }
        }
    }
}
