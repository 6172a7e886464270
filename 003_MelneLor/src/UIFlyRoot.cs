/*
 * Publishes the last started instance and its animation curves through the static Single field.
 */
using UnityEngine;

[AddComponentMenu("QK/UI/UIFlyRoot")]
public class UIFlyRoot : MonoBehaviour
{
	public AnimationCurve[] animationCurves;

	public static UIFlyRoot Single = null;

	private void Start()
	{
		Single = this;
	}
}
