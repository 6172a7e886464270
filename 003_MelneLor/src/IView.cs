/// <summary>
/// Receives IMessage objects through its single OnMessage method.
/// </summary>
public interface IView
{
	void OnMessage(IMessage message);
}
