// Stand-in for NGUI's UIWidgetContainer: the empty base of components that lay out widgets.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
