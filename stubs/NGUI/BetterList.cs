// Stand-in for NGUI's BetterList<T>: the growable buffer that widgets fill with vertices, UVs and colours.
public class BetterList<T>
{
    public T[] buffer = new T[8];
    public int size;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (size == buffer.Length) System.Array.Resize(ref buffer, buffer.Length * 2);
        buffer[size++] = item;
    }

    public void Clear() { size = 0; }
}
