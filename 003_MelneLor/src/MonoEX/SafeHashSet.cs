/*
 * Wraps a HashSet so that Add and Remove each run under a lock on the inner set; it exposes no way
 * to read the set.
 */
using System.Collections.Generic;

namespace MonoEX
{
    class SafeHashSet<T>
    {
        HashSet<T> m_Datas = new HashSet<T>();

        public void Add(T v)
        {
            lock (m_Datas)
            {
                m_Datas.Add(v);
            }
        }
        public void Remove(T v)
        {
            lock (m_Datas)
            {
                m_Datas.Remove(v);
            }
        }
    }
}
