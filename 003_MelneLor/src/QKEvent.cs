using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// An event with any number of callbacks (C# or Lua). Call passes its value or values to each callback
/// in the order they were added; a callback may add or remove callbacks while it runs.
/// </summary>
public class QKEvent : IQKEvent
{
    private readonly List<IEventCallback> m_Callbacks = new List<IEventCallback>();

    public bool HasCallback { get { return m_Callbacks.Count > 0; } }

    public void AddCallback(IEventCallback callBack)
    {
        if (!m_Callbacks.Contains(callBack))
            m_Callbacks.Add(callBack);
    }

    public LuaEventCallback AddCallback(object obj, LuaFunction luaFun)
    {
        LuaEventCallback callBack = new LuaEventCallback();
        callBack.Init(obj, luaFun);
        AddCallback(callBack);
        return callBack;
    }

    public void RemoveCallback(IEventCallback callBack)
    {
        m_Callbacks.Remove(callBack);
    }

    public void Call(object param)
    {
        foreach (IEventCallback callBack in m_Callbacks.ToArray())
            callBack.Call(param);
    }

    public void Call(params object[] param)
    {
        foreach (IEventCallback callBack in m_Callbacks.ToArray())
            callBack.Call(param);
    }

    public void Dispose()
    {
        foreach (IEventCallback callBack in m_Callbacks.ToArray())
        {
            System.IDisposable disposable = callBack as System.IDisposable;
            if (disposable != null) disposable.Dispose();
        }
        m_Callbacks.Clear();
    }
}
