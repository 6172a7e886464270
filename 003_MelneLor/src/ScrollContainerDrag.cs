/*
 * Forwards drag and press events received on this object to the ScrollContainer on
 * ScrollContainerObj, looking it up each time and doing nothing if either is missing.
 */
using UnityEngine;

public class ScrollContainerDrag : MonoBehaviour 
{
	public GameObject ScrollContainerObj;

	void OnDrag(Vector2 delta)
	{
		if (ScrollContainerObj != null)
		{
			ScrollContainer container = ScrollContainerObj.GetComponent<ScrollContainer>();
			if (container != null)
			{
				container.OnDrag(delta);
			}
		}
	}

	void OnPress(bool isPressed)
	{
		if (ScrollContainerObj != null)
		{
			ScrollContainer container = ScrollContainerObj.GetComponent<ScrollContainer>();
			if (container != null)
			{
				container.OnPress(isPressed);
			}
		}
	}
}
