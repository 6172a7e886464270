/*
 * Builds table readers through a supplied factory for whichever table type was last selected. Each
 * constructed instance becomes the static Single, and the last one constructed wins. SelectReader
 * should run before CreateInstance; otherwise the factory receives the default TabType value.
 */
using System;

public class TabReaderManage
{
    private TabType m_SelectdType;
    private TabFactory m_TabFactory;
    public TabReaderManage(TabFactory tabFactory)
    {
        m_TabFactory = tabFactory;
        // Assigning here means a later construction replaces the singleton that earlier callers
        // may still hold.
        _Single = this;
        this.lockObj = new object();
    }

    private static TabReaderManage _Single = null;

    /// <summary>
    /// 读表器实例频要操作读表器类确定表类型
    /// 调用初始化方法后实例化
    /// </summary>
    /// <returns></returns>
    public ITabReader CreateInstance()
    {
        ITabReader tr = null;

        tr = m_TabFactory.CreateTab(m_SelectdType);

        return tr;
    }

    /// <summary>
    ///  设置选中的表
    /// </summary>
    /// <param name="type"> 读表器类型 </param>
    public void SelectReader(TabType type)
    {
        m_SelectdType = type;
    }

    /// <summary>
    ///  获取读表器单件
    /// </summary>
    public static TabReaderManage Single { get { return _Single; } }
    public object lockObj;
}
