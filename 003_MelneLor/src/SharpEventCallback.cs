/*
 * Wraps a one-argument delegate as an IEventCallback, and both Call overloads hand their argument
 * straight to that delegate.
 */
using UnityEngine;

public class SharpEventCallback : System.IDisposable,IEventCallback {

    public delegate void CB_CallBack(object param);

    private CB_CallBack m_CallBack;

    public SharpEventCallback(CB_CallBack callBack)
    {
        m_CallBack = callBack;
    }

    public void Call(object param)
    {
        m_CallBack(param);
    }
    public void Call(object[] param) {
        CLog.LogError(" need test ");
        // The array reaches the delegate as one object and is not split into separate arguments.
        m_CallBack(param);
    }
    public void Dispose()
    {
        
    }
}
