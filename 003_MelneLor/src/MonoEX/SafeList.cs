/*
 * A lock-guarded FIFO list: Add appends to the end, and Get removes and returns the oldest item.
 */
using System.Collections.Generic;

namespace MonoEX
{
    class SafeList<T>
    {
        List<T> _List = new List<T>();
        public void Add(T v)
        {
            lock (_List)
            {
                _List.Add(v);
            }
        }

        public T Get()
        {
            lock (_List)
            {
                // When empty, Get returns default(T), which cannot be told apart from a stored
                // default value.
                if (_List.Count == 0)
                {
                    return default(T);
                }
                T v = _List[0];
                _List.RemoveAt(0);
                return v;
            }
        }
    }
}
