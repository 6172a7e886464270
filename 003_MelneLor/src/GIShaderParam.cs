/// <summary>
/// Named shader parameter holding one value per slot in a resizable VectorSharp buffer; every
/// indexer write sets the changed flag, and CleanDirty clears it, so a consumer can upload Buff
/// only after writes. A new instance starts as changed.
/// </summary>
public class GIShaderParam<T>
{
    public string Name;
    public int NameID;
    private VectorSharp<T> Values;

    private bool m_Changed = true;
    public T this[int index]
    {
        get
        {
            return Values[index];
        }
        set
        {
            Values[index] = value;
            m_Changed = true;
        }
    }
    public GIShaderParam(short len)
    {
        Values = new VectorSharp<T>(len);
    }

    public void ToLen(int len)
    {
        Values.Length = len;
    }

    public T[] Buff
    {
        get
        {
            return Values.Buff;
        }
    }
    public void CleanDirty()
    {
        m_Changed = false;
    }
    public bool Changed
    {
        get
        {
            return m_Changed;
        }
    }
}
