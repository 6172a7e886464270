/*
 * Growable array list. A backing array holds the elements and m_Len counts the ones in use. The
 * indexer rejects indexes at or past m_Len, while Add and the Length setter grow the array by
 * doubling when it is too small.
 */
using System;

/// <summary>
/// c#的顺序表结构
/// </summary>
public class VectorSharp<T>
{
    int             m_Len;
    T[]             m_Array;

    /// <summary>
    /// A new list starts with len default elements already counted, so Add appends after them.
    /// </summary>
    public VectorSharp(int len)
    {
        m_Array = MemoryManage.CreateArray<T>(len);
        m_Len = len;
    }

    /// <summary>
    /// Without clearMem the old array and its elements stay in place; only the count resets.
    /// </summary>
    public void Clear(bool clearMem = false)
    {
        m_Len = 0;
        if (clearMem)
        {
            m_Array = MemoryManage.CreateArray<T>(2);
        }
    }

    public void Add(T v)
    {
        if (m_Len >= m_Array.Length)
        {
            AddSizeTo(Math.Max(1, m_Array.Length * 2));
        }
        m_Array[m_Len] = v;
        m_Len++;
    }

    public Int32 Length
    {
        get { return m_Len; }
        set
        {
            m_Len = value;

            if (m_Len <= m_Array.Length)
            {
                return;
            }

            int size = Math.Max(1, m_Array.Length);
            for (; size < m_Len; size *= 2)
            {
            }

            // Example: with capacity 2, setting Length to 700 doubles up to 1024, which is trimmed
            // to 1023. Setting Length to exactly 1024 keeps 1024.
            if ((size == 1024) && (m_Len != 1024)) // not allocate extra big buffer
            { 
                size = 1023;
            }

            AddSizeTo(size);
        }
    }

    public T this[int index]
    {
        get
        {
            if (index >= m_Len)
            {
                throw MemoryManage.Create<Exception>();
            }
            return m_Array[index];
        }

        set
        {
            if (index >= m_Len)
            {
                throw MemoryManage.Create<Exception>();
            }

            m_Array[index] = value;
        }
    }

    /// <summary>
    /// Buff exposes the whole backing array, which can be longer than Length.
    /// </summary>
    public T[] Buff { get { return m_Array; } }

    private void AddSizeTo(int newSize)
    {
        int oldSize = m_Array.Length;

        T[] newArray = MemoryManage.CreateArray<T>(newSize);

        for (int i = 0; i < oldSize; i++)
        {
            newArray[i] = m_Array[i];
        }

        m_Array = newArray;
    }
}
