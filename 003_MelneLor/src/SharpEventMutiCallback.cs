 
/// <summary>
/// Wraps an array-taking delegate as an IEventCallback: a single argument is put into a new
/// one-element array, and an array is passed through unchanged.
/// </summary>
public class SharpEventMutiCallback : System.IDisposable, IEventCallback
{
    public delegate void CB_CallBack(object[] param);

    CB_CallBack m_CallBack;

    public SharpEventMutiCallback(CB_CallBack callBack)
    {
        m_CallBack = callBack;
    }
    public void Call(object param)
    {
        m_CallBack(new object[1] { param });
    }

    public void Call(object[] param)
    {
        m_CallBack(param);
    }

    public void Dispose()
    {

    }
}
