/*
 * Wraps a Queue<T> so that each operation runs under a lock on that queue, which lets threads
 * share it. TryDequeue checks for emptiness and dequeues inside one lock, so no other thread can
 * take the last item between the two steps.
 */
using System.Collections;
using System.Collections.Generic;

namespace MibeVio
{
public class ConcurrentQueue<T>
{
    private Queue<T> m_Queue = new Queue<T> ();

    public void Enqueue (T obj) {
        lock (m_Queue) {
            m_Queue.Enqueue (obj);
        }
    }

    public bool IsEmpty {
        get {
            lock (m_Queue) {
                return m_Queue.Count == 0;
            }
        }
    }

    public bool TryDequeue (out T obj) {
        lock (m_Queue) {
            // IsEmpty takes the same lock again; a C# lock can be re-entered by the thread that
            // holds it, so this does not block.
            if (IsEmpty) {
                obj = default(T);
                return false;
            }
            obj = m_Queue.Dequeue ();
            return true;
        }
    }

    public void Clear () {
        lock (m_Queue) {
            m_Queue.Clear ();
        }
    }
}
}
