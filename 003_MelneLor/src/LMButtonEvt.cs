/// <summary>
/// Mutable record for a button event with two strings, two integer ids and an ELMBC_Type click
/// type. Each value is a property that only reads or writes its backing field.
/// </summary>
public class LMButtonEvt
{
    private string m_wndName;
    /// <summary>
    /// evt2 is backed by the field m_wndName.
    /// </summary>
    public string evt2
    {
        get
        {
            return m_wndName;
        }

        set
        {
            m_wndName = value;
        }
    }

    private string m_ButtonName;
    /// <summary>
    /// evt3 is backed by the field m_ButtonName.
    /// </summary>
    public string evt3
    {
        get
        {
            return m_ButtonName;
        }

        set
        {
            m_ButtonName = value;
        }
    }

    private int m_bigID;
    public int bigID
    {
        get
        {
            return m_bigID;
        }

        set
        {
            m_bigID = value;
        }
    }

    private int m_subID;
    public int subID
    {
        get
        {
            return m_subID;
        }

        set
        {
            m_subID = value;
        }
    }

    private ELMBC_Type m_ClickType;
    public ELMBC_Type clickType
    {
        get
        {
            return m_ClickType;
        }

        set
        {
            m_ClickType = value;
        }
    }
}
