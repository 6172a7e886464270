/// <summary>
/// A callback an event calls with one value or with several.
/// </summary>
public interface IEventCallback
{
    void Call(object param);

    void Call(object[] param);
}
