/*
 * Re-applies the attached UIWidget's anchors whenever an OnTextChanged message arrives.
 */
using UnityEngine;
[RequireComponent(typeof(UIWidget))]
class UIAnchorsUpdate : MonoBehaviour
{
	UIWidget target;
	void Awake()
	{
		this.target = GetComponent<UIWidget>();
	}
	void OnTextChanged(string text)
	{
		if (this.target != null)
		{
			this.target.UpdateAnchors();
		}
	}
}
