using UnityEngine;

/// <summary>
/// The counterpart of UISysScaleFixed on the lesson's pointer and tip objects: the lesson turns it
/// off when it pins the object to a 2D widget with UISysScaleFixed instead.
/// </summary>
public class UI3DCameraFixed : MonoBehaviour
{
}
