/// <summary>
/// An event callback that calls a Lua function with its bound object first and the event value
/// second.
/// </summary>
public class LuaEventCallback : QKLuaDelegate, IEventCallback
{
    void IEventCallback.Call(object param)
    {
        Call(param);
    }

    void IEventCallback.Call(object[] param)
    {
        Call(param);
    }
}
