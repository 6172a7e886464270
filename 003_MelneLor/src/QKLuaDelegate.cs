/*
 * Binds a Lua function to an object passed as its first argument, so C# code can invoke it through
 * IQKDelegate with one extra parameter.
 */
using LuaInterface;
using System;

public class QKLuaDelegate : IDisposable, IQKDelegate
{
    protected object m_ClassRef = null;
    protected LuaFunction m_FuncRef = null;
    public QKLuaDelegate()
    {
    }
    public void Init(object classRef, LuaFunction funcRef)
    {
        m_ClassRef = classRef;
        m_FuncRef = funcRef;
    }
    public void Dispose()
    {
        if (m_ClassRef != null)
        {
            m_ClassRef = null;
        }
        if (m_FuncRef != null)
        {
            // Disposing releases the Lua function reference, and later calls find it null, log an
            // error and return null.
            m_FuncRef.Dispose();
            m_FuncRef = null;
        }
    }
    public object Call(object param)
    {
        return _Call(param);
    }
    protected virtual object _Call(object param)
    {
        if (m_FuncRef != null)
        {
            m_FuncRef.BeginPCall();
            // The function receives the bound object and then the parameter, and a result that is
            // not an object array comes back as null.
            object[] ret = m_FuncRef.LazyCall(MemoryManage.Create<object[]>(new object[] { m_ClassRef, param })) as object[];
            m_FuncRef.EndPCall();
            return ret;
        }
        CLog.LogError("IQKEvent m_FuncRef  is null");
        return null;
    }


}
