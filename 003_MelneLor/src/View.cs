/*
 * Base view whose OnMessage ignores messages unless a subclass overrides it.
 */
using UnityEngine;

public class View : Base, IView 
{
	public View()
	{
	}

	public virtual void OnMessage(IMessage message)
	{

	}
}
