/*
 * Holds a set of objects whose Add and Remove are deferred into pending sets until Update applies
 * them. Because m_Objects only changes in Update, callbacks run by Foreach can add or remove
 * objects while it is being enumerated. Queries skip objects pending removal, and Get and GetAll
 * also return pending additions.
 */
using System;
using System.Collections.Generic;

namespace MonoEX
{
    public class SafeReCallQueue<T>
    {
        HashSet<T> m_Adding = new HashSet<T>();
        HashSet<T> m_Removeing = new HashSet<T>();
        HashSet<T> m_Objects = new HashSet<T>();
        public void Add(T obj)
        {
            // Add and Remove each cancel the other's pending entry, so the last call before Update
            // wins and the two pending sets never share an object.
            m_Adding.Add(obj);
            m_Removeing.Remove(obj);
        }
        public void Remove(T obj)
        {
            m_Removeing.Add(obj);
            m_Adding.Remove(obj);
        }

        /// <summary>
        /// Adding an object that is already present leaves a single entry, because m_Objects is a
        /// HashSet.
        /// </summary>
        public void Update()
        {
            if (m_Adding.Count > 0)
            {
                foreach (var d in this.m_Adding)
                {
                    this.m_Objects.Add(d);
                }
                this.m_Adding.Clear();
            }
            if (m_Removeing.Count > 0)
            {
                foreach (var d in this.m_Removeing)
                {
                    this.m_Objects.Remove(d);
                }
                this.m_Removeing.Clear();
            }
        }

        /// <summary>
        /// Objects added since the last Update are not visited; an object removed by an earlier
        /// callback in the same loop is skipped.
        /// </summary>
        public void Foreach(Action<T> callBack)
        {
            foreach (var d in this.m_Objects)
            {
                if (m_Removeing.Contains(d))
                {
                    continue;
                }
                callBack(d);
            }
        }
        public void ForeachAdding(Action<T> callBack)
        {

            if (m_Adding.Count > 0)
            {
                // Iterating a copy lets the callback change m_Adding; the live m_Removeing check
                // skips items removed during the loop.
                HashSet<T> buffs = new HashSet<T>();
                foreach (var d in this.m_Adding)
                {
                    buffs.Add(d);
                }
                foreach (var d in buffs)
                {
                    if (m_Removeing.Contains(d))
                    {
                        continue;
                    }
                    callBack(d);
                }
            }

        }
        public void ForeachRemoveing(Action<T> callBack)
        {

            if (m_Removeing.Count > 0)
            {
                HashSet<T> buffs = new HashSet<T>();
                foreach (var d in this.m_Removeing)
                {
                    buffs.Add(d);
                }
                foreach (var d in buffs)
                {
                    // An object re-added during the loop moves back into m_Adding and is skipped.
                    if (m_Adding.Contains(d))
                    {
                        continue;
                    }
                    callBack(d);
                }
            }
        }

        /// <summary>
        /// Returns null when nothing matches, or when the match cannot be cast to T1.
        /// </summary>
        public T1 Get<T1>() where T1 : class
        {
            return Get(typeof(T1)) as T1;
        }

        /// <summary>
        /// Matches the exact type or a subclass; IsSubclassOf is false for interfaces. HashSet
        /// order is unspecified, so with several matches it is not defined which one is returned.
        /// Pending additions need no removal check because the pending sets never overlap.
        /// </summary>
        public T Get(System.Type tp)
        {
            foreach (var d in this.m_Objects)
            {
                System.Type type1 = d.GetType();
                if (type1 == tp || type1.IsSubclassOf(tp) == true)
                {
                    if (m_Removeing.Contains(d))
                    {
                        continue;
                    }
                    return d;
                }
            }
            foreach (var d in this.m_Adding)
            {
                System.Type type1 = d.GetType();
                if (type1 == tp || type1.IsSubclassOf(tp) == true)
                {
                    return d;
                }
            }
            return default(T);
        }

        public T[] GetAll<T1>() where T1 : class
        {
            System.Type tp = typeof(T1);
            return GetAll(tp);
        }

        /// <summary>
        /// Same matching rules as Get, but collects settled objects first and then pending
        /// additions.
        /// </summary>
        public T[] GetAll(System.Type tp)
        {
            List<T> a = new List<T>();

            foreach (var d in this.m_Objects)
            {
                System.Type type1 = d.GetType();
                if (type1 == tp || type1.IsSubclassOf(tp) == true)
                {
                    if (m_Removeing.Contains(d))
                    {
                        continue;
                    }
                    a.Add(d);
                }
            }
            foreach (var d in this.m_Adding)
            {
                System.Type type1 = d.GetType();
                if (type1 == tp || type1.IsSubclassOf(tp) == true)
                {
                    a.Add(d);
                }
            }
            return a.ToArray();
        }
    }
}
