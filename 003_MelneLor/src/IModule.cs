using System.Collections;

/// <summary>
/// A start-up module: Boot runs each one's Init to its end, in order.
/// </summary>
public interface IModule
{
	IEnumerator Init();
}
