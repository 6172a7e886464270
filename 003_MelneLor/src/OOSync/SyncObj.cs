/*
 * Represents one node in a tree of string key-value attributes that share a numeric sid. The
 * internal constructor builds a root with an empty name and no parent. GetChild reaches children
 * by name and creates missing ones, giving each new child this node as parent and the same sid.
 * Path is rebuilt on each read by walking Parent links up to the root. Foreach hands each direct
 * child to a Lua function, and GetRemainingTime compares a stored file-time attribute with the
 * current time converted by OOSyncClient.ToSvrTime for this sid.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace OOSync
{
    public class SyncObj
    {
        public readonly uint sid;
        public readonly string Name;

        /// <summary>
        /// Attribute store read by GetValue and GetRemainingTime and written by SetValue; keys are
        /// unique, so writing an existing key replaces its value.
        /// </summary>
        public Dictionary<string, string> key_values = MemoryManage.Create(new Dictionary<string, string>());

        private SyncObj m_Parent;
        /// <summary>
        /// Direct children keyed by their Name; GetChild, RemoveChild and Foreach all work on this
        /// map, so one name maps to at most one child.
        /// </summary>
        internal Dictionary<string, SyncObj> m_childs = MemoryManage.Create(new Dictionary<string, SyncObj>());

        internal SyncObj(uint sid)
        {
            this.sid = sid;
            this.Name = string.Empty;
            this.m_Parent = null;
        }

        public SyncObj(uint sid, SyncObj parent, string name)
        {
            this.sid = sid;
            this.Name = name;
            this.m_Parent = parent;
        }

        public string GetValue(string attrName)
        {
            // A missing attribute gives null instead of throwing.
            if (!key_values.ContainsKey(attrName))
                return null;
            return key_values[attrName];
        }

        public long GetRemainingTime(string attrName)
        {
            // The attribute must exist and hold a Windows file time written as a decimal integer;
            // a missing key or non-numeric text throws here.
            System.DateTime a = System.DateTime.FromFileTime(long.Parse(key_values[attrName]));
            System.DateTime b = OOSyncClient.Single.ToSvrTime(sid, System.DateTime.Now);
            // One second is subtracted and the cast truncates toward zero: a target 10.5 s ahead
            // gives 9.5 and returns 9, and a target already passed gives a negative count.
            double p = (a - b).TotalSeconds - 1;
            return (long)p;
        }

        public int ChildCount
        {
            get
            {
                return m_childs.Count;
            }
        }

        public void SetValue(string attrName, string value)
        {
            if (key_values.ContainsKey(attrName))
            {
                key_values[attrName] = value;
            }
            else
            {
                key_values.Add(attrName, value);
            }
        }

        public SyncObj GetChild(string name, bool autoCreate = true)
        {
            if (this.HasChild(name))
            {
                return this.m_childs[name];
            }

            if (!autoCreate)
            {
                return null;
            }

            // The new child copies this node's sid, so every node created this way carries its
            // root's sid.
            SyncObj newObj = MemoryManage.Create(new SyncObj(sid, this, name));
            m_childs.Add(name, newObj);
            return newObj;
        }

        public void Delete()
        {
            this.Parent.RemoveChild(this);
        }

        public void RemoveChild(SyncObj obj)
        {
            string name = obj.Name;
            // The identity check stops a detached or stale object from removing a different child
            // that now holds the same name.
            if (!HasChild(name) || this.m_childs[name] != obj)
            {
                return;
            }
            this.RemoveChild(name);
        }

        public void RemoveChild(string name)
        {
            this.m_childs.Remove(name);
        }

        public bool HasChild(string name)
        {
            return this.m_childs.ContainsKey(name);
        }

        public string Path
        {
            get
            {
                // A root gives an empty string, its children their bare Name, and deeper nodes a
                // slash-joined chain: root, then "hero", then "3" yields "hero/3".
                if (this.Parent == null)
                {
                    return string.Empty;
                }
                else
                {
                    string lastPath = this.Parent.Path;
                    if (lastPath == null)
                    {
                        return null;
                    }
                    else if (lastPath == string.Empty)
                    {
                        return this.Name;
                    }

                    return lastPath + "/" + this.Name;
                }
            }
        }

        public SyncObj Parent
        {
            get
            {
                return this.m_Parent;
            }
        }

        public void Foreach(LuaFunction luaFun)
        {
            if (luaFun == null)
            {
                Debug.LogError("SData_Heros Foreach luaFun is null");
                return;
            }

            try
            {
                // Each child gets its own protected call; an exception leaves the loop and is only
                // logged, so the remaining children are not visited.
                foreach (KeyValuePair<string, SyncObj> item in m_childs)
                {
                    luaFun.BeginPCall();
                    luaFun.Push(item.Value);
                    luaFun.PCall();
                    luaFun.EndPCall();
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            finally
            {

            }
        }

        public static void ForeachSynObj(SyncObj synTempObj)
        {
        }
    }
}
