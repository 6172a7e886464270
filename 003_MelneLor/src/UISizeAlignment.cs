/*
 * Keeps this object's UIWidget the same width and height as ReferenceWidget by copying them every
 * frame, writing only values that differ, and does nothing until both widgets are set.
 */
using UnityEngine;


[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("QK/UI/UISizeAlignment")]
public class UISizeAlignment : MonoBehaviour
{
	public UIWidget ReferenceWidget;

	private UIWidget m_cmWidget;

	void Start()
	{
		m_cmWidget = GetComponent<UIWidget>();
	}

	void Update()
	{
		if (ReferenceWidget == null || m_cmWidget == null)
		{
			return;
		}

		if (m_cmWidget.width != ReferenceWidget.width)
		{
			m_cmWidget.width = ReferenceWidget.width;
		}
		if (m_cmWidget.height != ReferenceWidget.height)
		{
			m_cmWidget.height = ReferenceWidget.height;
		}
	}


}
