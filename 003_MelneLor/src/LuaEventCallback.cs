/// <summary>
/// An event callback that calls a Lua function with its bound object first, then the event
/// value, or each of the event's values as its own argument.
/// </summary>
public class LuaEventCallback : QKLuaDelegate, IEventCallback
{
    void IEventCallback.Call(object param)
    {
        Call(param);
    }

    void IEventCallback.Call(object[] param)
    {
        if (m_FuncRef == null || param == null)
        {
            Call(param);
            return;
        }
        object[] args = new object[param.Length + 1];
        args[0] = m_ClassRef;
        param.CopyTo(args, 1);
        m_FuncRef.BeginPCall();
        m_FuncRef.LazyCall(args);
        m_FuncRef.EndPCall();
    }
}
